/// <summary>
/// The integrate screen's handoff to CardIntegrateApiController: the main card and the sub card
/// that the player picked.
/// </summary>
public class CardIntegrateToCardIntegrateApiController : IMemoryData
{
	public int mainCardID;

	public int subCardID;
}
