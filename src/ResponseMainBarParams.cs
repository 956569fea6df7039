using api.response.data;

/// <summary>
/// The main bar reply: the user as at startup.
/// </summary>
public class ResponseMainBarParams : ResponseBodyParams
{
	public Users gmd_user { get; set; }
}
