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
		SingletonMonoBehaviour<PanelManager>.Instance.Close<CardInfoController>();
	}
}
