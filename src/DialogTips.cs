using UnityEngine;

/// <summary>
/// A tip shown with the loading gauge while content downloads, chosen by tag.
/// </summary>
public class DialogTips : MonoBehaviour
{
	public enum Tag
	{
		DLContent
	}

	private static readonly string[] texts = { "追加データをダウンロードしています。$しばらくお待ちください。" };

	public UILabel message;

	private EventDelegate.Callback onClose;

	public void Show(Tag tag, EventDelegate.Callback onClose)
	{
		message.text = StringUtil.ConvertNewLine(texts[(int)tag]);
		this.onClose = onClose;
		gameObject.SetActive(true);
	}

	/// <summary>Hides the tip if shown and runs the callback given to Show, if any.</summary>
	public void Close()
	{
		if (!gameObject.activeSelf)
		{
			return;
		}
		gameObject.SetActive(false);
		if (onClose != null)
		{
			onClose();
		}
	}
}
