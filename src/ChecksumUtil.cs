using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The checksum sent beside each request body.
/// </summary>
public static class ChecksumUtil
{
	public static string Make(string json)
	{
		using (SHA256 sha = SHA256.Create())
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(json)))
			{
				hex.Append(b.ToString("x2"));
			}
			return hex.ToString();
		}
	}
}
