/*
 * Scene loading phases: start, asynchronous start, and done.
 */
namespace Loader
{
	public enum LoadManagerEvents
	{
		Start,
		StartAsync,
		Done
	}
}
