/// <summary>
/// A card list's cards and sort: CardSetData's list and sort, and the sort panel's filter.
/// </summary>
public class CardListData : CardSetData
{
	public bool[] filter;
}
