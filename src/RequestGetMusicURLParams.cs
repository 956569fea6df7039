/// <summary>
/// Request body asking where the music of a stage is downloaded from.
/// </summary>
public class RequestGetMusicURLParams : BaseRequestParams, IMemoryData
{
	public int music_id { get; set; }
}
