/// <summary>
/// The sort panel's choice, read once by the card list.
/// </summary>
public class SendCardSortToCardList : IMemoryData
{
	public bool[] filter;
	public CardSortPriority priority;
	public CardSortParameter parameter;
}
