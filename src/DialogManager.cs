using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The system dialog: a message with OK, or Yes and No.
/// </summary>
public class DialogManager : MonoBehaviour
{
	public string m_debugMessage;

	public UILabel message;

	public UIButton btnOk;

	public UIButton btnYes;

	public UIButton btnNo;

	/// <summary>OK runs onOk, or only closes when onOk is null and brings back the dialog this one covered.</summary>
	public void ShowDialogOk(string msg, EventDelegate.Callback onOk)
	{
		EventDelegate.Callback covered = onOk == null && gameObject.activeSelf ? ShownAgain() : null;
		Show(msg, true);
		EventDelegate.Set(btnOk.onClick, onOk ?? covered ?? Close);
	}

	public void ShowDialogYesNo(string msg, EventDelegate.Callback onYes, EventDelegate.Callback onNo)
	{
		Show(msg, false);
		EventDelegate.Set(btnYes.onClick, onYes ?? Close);
		EventDelegate.Set(btnNo.onClick, onNo ?? Close);
	}

	public void ShowDialogDataTransfer(DialogDataTransferController.Type type, EventDelegate.Callback onOk)
	{
		ShowDialogOk(DialogDataTransferController.Message(type), onOk);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	/// <summary>What shows the open dialog again: its message, its buttons and what they run.</summary>
	private EventDelegate.Callback ShownAgain()
	{
		string msg = message.text;
		bool ok = btnOk.gameObject.activeSelf;
		List<EventDelegate> onOk = new List<EventDelegate>(btnOk.onClick), onYes = new List<EventDelegate>(btnYes.onClick), onNo = new List<EventDelegate>(btnNo.onClick);
		return () =>
		{
			Show(msg, ok);
			btnOk.onClick = onOk;
			btnYes.onClick = onYes;
			btnNo.onClick = onNo;
		};
	}

	private void Show(string msg, bool ok)
	{
		message.text = msg;
		btnOk.gameObject.SetActive(ok);
		btnYes.gameObject.SetActive(!ok);
		btnNo.gameObject.SetActive(!ok);
		gameObject.SetActive(true);
	}

	/// <summary>Shows the help pages one at a time under the title; OK on the last page runs onQuit.</summary>
	public void ShowDialogPage(List<int> pageIds, string title, EventDelegate.Callback onQuit)
	{
		ShowPage(pageIds, 0, title, onQuit);
	}

	/// <summary>The stone shop. Yes closes it as done, No cancels; the store sells nothing here.</summary>
	public void ShowDialogPurchaseList(EventDelegate.Callback onOk, EventDelegate.Callback onCancel)
	{
		ShowDialogYesNo("リュウキュウストーン購入\n購入できる商品がありません。", onOk, onCancel);
	}

	/// <summary>An OK dialog with room for long text.</summary>
	public void ShowDialogOkLarge(string msg, EventDelegate.Callback onOk)
	{
		ShowDialogOk(msg, onOk);
	}

	private void ShowPage(List<int> pageIds, int index, string title, EventDelegate.Callback onQuit)
	{
		Show(string.Format("{0} ({1}/{2})\nページ {3}", title, index + 1, pageIds.Count, pageIds[index]), true);
		EventDelegate.Callback next = () => ShowPage(pageIds, index + 1, title, onQuit);
		EventDelegate.Set(btnOk.onClick, index + 1 < pageIds.Count ? next : onQuit ?? Close);
	}

	/// <summary>Shows the loading gauge with the tip of that tag; onClose runs when the tip is closed.</summary>
	public void ShowDialogTipsWithGauge(DialogTips.Tag tag, EventDelegate.Callback onClose)
	{
		NowLoadingManager nowLoading = SingletonMonoBehaviour<SystemManager>.Instance.NowLoading;
		nowLoading.gameObject.SetActive(true);
		nowLoading.tips.Show(tag, onClose);
	}

	public void CloseDialogTips()
	{
		SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.tips.Close();
	}
}
