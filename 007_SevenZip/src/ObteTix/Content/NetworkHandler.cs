using System.Net.NetworkInformation;

namespace ObteTix.Content
{
	/// <summary>
	/// Tells whether the device is on a network, as the screens that show server data ask every frame.
	/// </summary>
	public static class NetworkHandler
	{
		public static bool ConnectionExists
		{
			get { return NetworkInterface.GetIsNetworkAvailable(); }
		}
	}
}
