using api.response.data;
using com.solvedex.harvest;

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

	public CardListParameter()
	{
	}

	/// <summary>The user's card, with its thumbnail from the user's assets.</summary>
	public CardListParameter(UserCard card)
	{
		id = card.card_id;
		cardLock = card.lock_flg == 1;
		level = card.level;
		power.hp = card.hp;
		power.tap = card.score_power_tap;
		power.swipe = card.score_power_swip;
		power.suspend = card.score_power_sus;
		integrate = card.integrate;
		skillLevel = card.skill_level;
		rarelity = card.card_rank;
		assetData = GameManager.Instance.userData.FindAssetData((int)AssetData.Type.CardThumb, card.card_id);
	}
}
