using UnityEngine;

/// <summary>
/// The card detail that the card list opens: the card and its lock toggle.
/// </summary>
public class CardInfoController : BasePanelController
{
	/// <summary>The card shown and whether it is locked.</summary>
	public int cardID;

	public bool cardLock;

	[SerializeField]
	private UIButton lockButton;

	protected override void Init()
	{
		lockButton.onClick.Add(new EventDelegate(OnClickLock));
		CallbackUtil.SetButtonCallBack(GameObjectUtil.GetComp<UIButton>(GameObjectUtil.GetChild(gameObject, "CloseButton")), OnClickCloseButton);
		inited = true;
	}

	/// <summary>The lock toggle: asks the server to lock or unlock the card; the detail closes once it has.</summary>
	public void OnClickLock()
	{
		CardInfoToCardLockApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardInfoToCardLockApiController>();
		data.id = cardID;
		data.value = !cardLock;
		data.ctrl = this;
		new CardLockApiController().Send();
	}

	/// <summary>Closes the card detail.</summary>
	public void CloseCardInfo()
	{
		// The opener hears the card's lock as it now stands, then that the detail closed.
		MemoryDataManager memory = SingletonMonoBehaviour<MemoryDataManager>.Instance;
		if (memory.ContainsKey<SendToCardInfo>())
		{
			SendToCardInfo send = memory.Data<SendToCardInfo>();
			memory.Clear<SendToCardInfo>();
			api.response.data.UserCard card = com.solvedex.harvest.GameManager.Instance.userData.userCard.Find(c => c.card_id == cardID);
			send.cardLockButtonDelegate(send.data, card != null ? card.lock_flg == 1 : cardLock);
			send.cardInfoEndDelegate();
		}
		SingletonMonoBehaviour<PanelManager>.Instance.Close<CardInfoController>();
	}

	/// <summary>Shows the card that the opener handed over, if any.</summary>
	protected override void OpenPanel()
	{
		if (!SingletonMonoBehaviour<MemoryDataManager>.Instance.ContainsKey<SendToCardInfo>())
		{
			return;
		}
		CardListParameter data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToCardInfo>().data;
		cardID = data.id;
		cardLock = data.cardLock;
		GameObjectUtil.GetComp<UISprite>(GameObjectUtil.GetChild(gameObject, "Card")).spriteName = "cardthum180_" + cardID;
		GameObjectUtil.GetChild(gameObject, "Card/Lock").SetActive(cardLock);
		GameObjectUtil.GetComp<UILabel>(GameObjectUtil.GetChild(gameObject, "LockButton/Label")).text = cardLock ? "ロック解除" : "ロック";
	}

	public void OnClickCloseButton()
	{
		CloseCardInfo();
	}
}
