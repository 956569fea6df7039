using System.Collections.Generic;

/// <summary>
/// The sell screen's handoff to CardSellApiController: the card ids to sell and the screen to
/// update afterwards.
/// </summary>
public class CardSellToCardSellApiController : IMemoryData
{
	public List<int> itemIDList = new List<int>();

	public CardSellController ctrl;
}
