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

	/// <summary>OK runs onOk, or only closes when onOk is null.</summary>
	public void ShowDialogOk(string msg, EventDelegate.Callback onOk)
	{
		Show(msg, true);
		EventDelegate.Set(btnOk.onClick, onOk ?? Close);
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

	private void Show(string msg, bool ok)
	{
		message.text = msg;
		btnOk.gameObject.SetActive(ok);
		btnYes.gameObject.SetActive(!ok);
		btnNo.gameObject.SetActive(!ok);
		gameObject.SetActive(true);
	}
}
