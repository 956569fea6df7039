/// <summary>
/// Where the Live2D zip of the asked clothes lies.
/// </summary>
public class ResponseGetCostumeURLParams : ResponseBodyParams
{
	public string url { get; set; }
}
