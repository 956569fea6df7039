// Stand-in for the Unity-Zip native plugin's ZipUtil (the plugin cannot be had here): unzips over System.IO.Compression.
using System.IO;
using System.IO.Compression;

public class ZipUtil
{
	/// <summary>Extracts the zip into the folder, making it if needed and overwriting what is there.</summary>
	public static void Unzip(string zipFilePath, string location)
	{
		Directory.CreateDirectory(location);
		ZipFile.ExtractToDirectory(zipFilePath, location, true);
	}
}
