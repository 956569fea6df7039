using UnityEngine;

/// <summary>
/// A group of buttons under one object of which one is selected; the selected one shows
/// onSpriteName, the others offSpriteName.
/// </summary>
public class RadioButtonParent : MonoBehaviour
{
	public UIButton selecting;

	[SerializeField]
	private string onSpriteName = "radio_on";

	[SerializeField]
	private string offSpriteName = "radio_off";

	public void SelectButton(UIButton button)
	{
		selecting = button;
		foreach (UIButton child in GetComponentsInChildren<UIButton>(true))
		{
			UISprite sprite = child.GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = child == button ? onSpriteName : offSpriteName;
			}
		}
	}
}
