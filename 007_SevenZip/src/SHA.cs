using System.Security.Cryptography;
using System.Text;

public static class SHA
{
	/// <summary>
	/// The SHA-1 of the bytes as 40 lower-case hex digits.
	/// </summary>
	public static string SHA1HexString(byte[] data)
	{
		byte[] hash;
		using (SHA1 sha1 = SHA1.Create())
		{
			hash = sha1.ComputeHash(data);
		}
		StringBuilder hex = new StringBuilder(hash.Length * 2);
		foreach (byte b in hash)
		{
			hex.Append(b.ToString("x2"));
		}
		return hex.ToString();
	}
}
