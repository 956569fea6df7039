/// <summary>
/// Request body for the stage start call; StageStartAPI fills all six fields from the stored stage
/// selection before sending.
/// </summary>
public class RequestStageStartParams : BaseRequestParams 
{
	public int music_id { get; set;}
	public int stage_id { get; set;}
	public int guest_id { get; set;}
	public int character_id { get; set;}
	public int organization_no { get; set;}
	public int hard_flg { get; set;}

	public RequestStageStartParams()
	{
	}
}
