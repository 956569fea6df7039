/// <summary>
/// A card's or a deck's power values.
/// </summary>
public class CardPower
{
	public int hp;
	public int tap;
	public int swipe;
	public int suspend;
	public int put;
}
