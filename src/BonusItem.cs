/// <summary>
/// An item on a login bonus page: its id and how many.
/// </summary>
public class BonusItem
{
	public int id;

	public int count;
}
