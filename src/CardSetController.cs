using System.Collections.Generic;
using api.response.data;
using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// The deck-building screen of one character (CharacterToCardSet): the user's cards and the deck's
/// three slots. A card tap equips into the first empty slot, a slot tap unequips, Recommend fills
/// the slots with the best cards by the sort parameter, and Enter saves the deck on the server.
/// </summary>
public class CardSetController : BasePanelController
{
	private const int EQUIP_NUM = 3;

	private CardSetPanel panel;

	private LoadScrollView scroll;

	private CardSetData data;

	private CardListParameter[] equip = new CardListParameter[EQUIP_NUM];

	protected override void Init()
	{
		panel = GetComponent<CardSetPanel>();
		panel.Init(this);
		// A scroll moves the window of pooled buttons over the list: they show the cards now under them.
		scroll = GameObjectUtil.GetComp<LoadScrollView>(GameObjectUtil.GetChild(gameObject, "Back/CardBack/Scroll View"));
		scroll.create = shift => Redraw();
		inited = true;
	}

	protected override void OpenPanel()
	{
		CharacterToCardSet target = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CharacterToCardSet>();
		UserData userData = GameManager.Instance.userData;
		UserCharacter character = userData.userCharacter.Find(c => c.character_id == target.characterID);
		data = new CardSetData();
		data.id = (CharacterID)target.characterID;
		data.name = character != null ? character.character_name : string.Empty;
		data.deckID = target.deckID;
		data.parameter = CardSortParameter.LEVEL;
		data.list = userData.userCard.ConvertAll(c => new CardListParameter(c));
		panel.SetPanelData(ref data);

		equip = new CardListParameter[EQUIP_NUM];
		CharacterOrganization organization = userData.characterOrganization.Find(o => o.character_id == target.characterID && o.organization_no == target.deckID);
		if (organization != null && organization.set_card != null)
		{
			foreach (SettingCard card in organization.set_card)
			{
				SetEquip(card.position_number - 1, data.list.Find(c => c.id == card.card_id));
			}
		}
		Redraw();
	}

	protected override void ClosePanel()
	{
		panel.DestroyAllData();
	}

	public void OnClickBackButton()
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_NEGATIVE");
		SingletonMonoBehaviour<PanelManager>.Instance.Close<CardSetController>();
	}

	/// <summary>Saves the equipped cards, in slot order, as the character's deck.</summary>
	public void OnClickEnterButton()
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_POSITIVE");
		CardSetToCharacterCardSettingUpdateApiController send = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSetToCharacterCardSettingUpdateApiController>();
		send.characterID = (int)data.id;
		send.deckID = data.deckID;
		send.list = new List<CardListParameter>(System.Array.FindAll(equip, c => c != null));
		send.cardSetEndDelegate = OnCardSetEnd;
		new CharacterCardSettingUpdateApiController().Send();
	}

	/// <summary>The server holds the deck: the user's data takes it too, and the screen closes.</summary>
	private void OnCardSetEnd()
	{
		CharacterOrganization organization = new CharacterOrganization();
		organization.character_id = (int)data.id;
		organization.organization_no = data.deckID;
		organization.set_card = new List<SettingCard>();
		foreach (CardListParameter card in System.Array.FindAll(equip, c => c != null))
		{
			SettingCard setting = new SettingCard();
			setting.card_id = card.id;
			setting.position_number = organization.set_card.Count + 1;
			organization.set_card.Add(setting);
		}
		GameManager.Instance.userData.ReplaceCharacterOrganization(organization);
		SingletonMonoBehaviour<PanelManager>.Instance.Close<CardSetController>();
	}

	/// <summary>Fills the slots with the three best cards by the sort parameter.</summary>
	public void OnClickRecommendButton()
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");
		CardSetData best = new CardSetData();
		best.list = new List<CardListParameter>(data.list);
		best.Sort(CardSortPriority.NONE, data.parameter, SORT_TURN.DESCENDING);
		for (int i = 0; i < EQUIP_NUM; i++)
		{
			SetEquip(i, i < best.list.Count ? best.list[i] : null);
		}
		Redraw();
	}

	public void OnClickSortButton()
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");
		SendToSort sendToSort = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToSort>();
		sendToSort.sortDelegate = SortChanged;
		sendToSort.filterFlg = false;
		SingletonMonoBehaviour<PanelManager>.Instance.Open<CardSortController>();
	}

	public void SortChanged()
	{
		SendCardSortToCardList sended = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCardSortToCardList>();
		data.priority = sended.priority;
		data.parameter = sended.parameter;
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<SendCardSortToCardList>();
		SortList(true);
	}

	public void OnClickTurnButton()
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");
		data.turn = data.turn == SORT_TURN.ASCENDING ? SORT_TURN.DESCENDING : SORT_TURN.ASCENDING;
		UILabel label = GameObjectUtil.GetComp<UILabel>(GameObjectUtil.GetChild(gameObject, "Back/CardBack/SortBack/Sort/TurnButton/Label"));
		label.text = data.turn == SORT_TURN.ASCENDING ? "昇順" : "降順";
		SortList(true);
	}

	/// <summary>Sorts the cards and shows the sort; with redraw the card buttons take the new order.</summary>
	public void SortList(bool redraw)
	{
		data.Sort();
		panel.SetSortLabel((int)data.parameter);
		if (redraw)
		{
			Redraw();
		}
	}

	/// <summary>Equips the card at that list index into the first empty slot.</summary>
	public void EquipCard(int index)
	{
		CardListParameter card = data.list[index];
		int slot = System.Array.IndexOf(equip, null);
		if (System.Array.IndexOf(equip, card) >= 0 || slot < 0)
		{
			return;
		}
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_POSITIVE");
		SetEquip(slot, card);
		Redraw();
	}

	/// <summary>Takes the card out of that slot.</summary>
	public void RemoveCard(int slot)
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");
		SetEquip(slot, null);
		Redraw();
	}

	public void OnLongPressCardButton(int index, GameObject go)
	{
		OpenCardInfo(data.list[index]);
	}

	public void OnLongPressEquipButton(int slot, GameObject go)
	{
		if (equip[slot] != null)
		{
			OpenCardInfo(equip[slot]);
		}
	}

	private void OpenCardInfo(CardListParameter card)
	{
		SendToCardInfo sendToCardInfo = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToCardInfo>();
		sendToCardInfo.data = card;
		sendToCardInfo.cardLockButtonDelegate = (c, value) => c.cardLock = value;
		sendToCardInfo.cardInfoEndDelegate = () => { };
		SingletonMonoBehaviour<PanelManager>.Instance.Open<CardInfoController>();
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_DEPLOYMENT");
	}

	private void SetEquip(int slot, CardListParameter card)
	{
		equip[slot] = card;
		GameObject button = GameObjectUtil.GetChild(gameObject, "Back/CharacterBack/EquipGrid/EquipButton (" + slot + ")");
		EquipButtonData equipData = GameObjectUtil.GetComp<EquipButtonData>(button);
		equipData.SetCardID(card != null ? card.id : -1);
		if (card != null)
		{
			equipData.SetSprite("cardthum180_" + card.id);
		}
	}

	/// <summary>Shows each card of the scroll view's window with its equip mark, and the power of the equipped cards.</summary>
	private void Redraw()
	{
		List<GameObject> items = scroll.GetList();
		int first = scroll.GetListCount() - items.Count;
		for (int i = 0; i < items.Count && first + i < data.list.Count; i++)
		{
			CardListParameter each = data.list[first + i];
			GameObject card = GameObjectUtil.GetChild(items[i], "Card");
			GameObjectUtil.GetComp<CardSetButtonData>(card).SetIndex(first + i, each.id, this);
			GameObjectUtil.GetComp<UISprite>(card).spriteName = "cardthum180_" + each.id;
			GameObjectUtil.GetChild(card, "Equip").SetActive(System.Array.IndexOf(equip, each) >= 0);
		}
		CardPower power = new CardPower();
		foreach (CardListParameter card in equip)
		{
			if (card != null)
			{
				power.hp += card.power.hp;
				power.tap += card.power.tap;
				power.swipe += card.power.swipe;
				power.suspend += card.power.suspend;
			}
		}
		panel.SetCardPower(power);
	}
}
