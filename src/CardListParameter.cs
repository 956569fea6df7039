using api.response.data;

/// <summary>
/// One card as the card screens list it; cards are told apart by reference.
/// </summary>
public class CardListParameter
{
	public int id;
	public bool cardLock;
	public int level;
	public CardPower power = new CardPower();
	public int integrate;
	public int skillLevel;
	public int rarelity;
	public CardSortPriority attribute;
	public int eventIcon;
	public AssetData assetData;
	public AssetData eventAsset;
}
