/// <summary>
/// Where the Live2D zip of the asked clothes lies, and its version.
/// </summary>
public class ResponseGetCostumeURLParams : ResponseBodyParams
{
	public int character_id { get; set; }

	public int clothes_id { get; set; }

	public int version { get; set; }

	public string url { get; set; }
}
