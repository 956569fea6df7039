/// <summary>
/// Where the music file is downloaded from, and the name it is saved under.
/// </summary>
public class ResponseGetMusicURLParams : ResponseBodyParams
{
	public string url { get; set; }

	public string file_name { get; set; }
}
