/// <summary>
/// Handoff from the formation screen to the deck save: the deck, its members by position (0 =
/// empty), and whom to tell once the server holds it.
/// </summary>
public class FormationToSetDeckApiController : IMemoryData
{
	public int deckNo;
	public int[] characterIDs;
	public Callback callback;
}
