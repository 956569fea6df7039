/// <summary>
/// Request body of the deck save: the deck number (from 1) and its members by position.
/// </summary>
public class RequestSetDeckParams : BaseRequestParams
{
	public int deck_no { get; set; }
	public int[] character_ids { get; set; }
}
