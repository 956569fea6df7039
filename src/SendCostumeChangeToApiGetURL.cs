/// <summary>
/// Request body asking where the Live2D zip of a character's clothes lies (costume_type 1: character, 2: mascot).
/// </summary>
public class SendCostumeChangeToApiGetURL : BaseRequestParams, IMemoryData
{
	public int character_id { get; set; }

	public int clothes_id { get; set; }

	public int version { get; set; }

	public int costume_type { get; set; }
}
