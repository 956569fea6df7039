using System.IO;

/// <summary>
/// Reads the character files under persistentDataPath.
/// </summary>
public static class L2DFileUtil
{
	public static string ReadTxt(string path)
	{
		return File.ReadAllText(path);
	}
}
