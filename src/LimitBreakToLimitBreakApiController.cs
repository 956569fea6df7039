/// <summary>
/// The limit break screen's handoff to CardLimitBreakApiController: the card and the screen to show
/// the result on.
/// </summary>
public class LimitBreakToLimitBreakApiController : IMemoryData
{
	public int cardID;

	public LimitBreakController ctrl;
}
