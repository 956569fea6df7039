/// <summary>
/// One home line of the 2D character: its text, voice and picture.
/// </summary>
public class CMessageInformation
{
	public string message;

	public int message_id;

	/// <summary>A file under live2d/{character}/sounds/.</summary>
	public string voice_file_name;

	public string assetbundle_name;

	/// <summary>The sprite or texture in that bundle.</summary>
	public string asset_name;

	public int version;
}
