/// <summary>
/// One card of a card list.
/// </summary>
public class CardListParameter
{
	public int id;
}
