/// <summary>
/// Request body telling the server that the music of a stage is played.
/// </summary>
public class RequestSetMusicCopyrightParams : BaseRequestParams, IMemoryData
{
	public int music_id { get; set; }
}
