using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The combo count on this object's Text, shown from a combo of 2.
/// </summary>
public class ComboNumberController : MonoBehaviour
{
	private void Update()
	{
		GetComponent<Text>().text = StageData.CurrentCombo >= 2 ? StageData.CurrentCombo + " COMBO" : string.Empty;
	}

	/// <summary>The count leaves the screen at the end of play.</summary>
	public void DisappearanceAnimation()
	{
		gameObject.SetActive(false);
	}
}
