using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The animation at the end of play: 0 failed, 1 clear, 2 full combo.
/// </summary>
public class ResultAnimationController
{
	private static readonly string[] patternTexts = { "FAILED", "CLEAR", "FULL COMBO" };

	public void ShowResultAnimation(GameObject parent, uint pattern)
	{
		GameObject animation = new GameObject("ResultAnimation");
		animation.transform.SetParent(parent.transform, false);
		animation.AddComponent<Text>().text = patternTexts[Mathf.Min((int)pattern, patternTexts.Length - 1)];
	}
}
