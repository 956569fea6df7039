/// <summary>
/// One deck of the formation screen: its members by position (0 = empty), name, leader skill and power.
/// </summary>
public class FormationDeckData
{
	public int[] characterID = new int[FormationController.DECK_CHARACTER_NUM];
	public string name = string.Empty;
	public string skill = string.Empty;
	public CardPower power = new CardPower();
	public CardPower powerSkill = new CardPower();
}
