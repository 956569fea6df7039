/// <summary>
/// The card detail's handoff to CardLockApiController: the card, the lock wanted (true = locked)
/// and the detail to close afterwards.
/// </summary>
public class CardInfoToCardLockApiController : IMemoryData
{
	public int id;

	public bool value;

	public CardInfoController ctrl;
}
