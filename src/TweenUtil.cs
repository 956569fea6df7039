using UnityEngine;

/// <summary>
/// Fades through NGUI's tweens.
/// </summary>
public static class TweenUtil
{
	/// <summary>Fades the object's alpha from 0 to toAlpha over duration seconds, then calls onFinished.</summary>
	public static void AlphaFromZero(GameObject go, float duration, float toAlpha, EventDelegate.Callback onFinished)
	{
		TweenAlpha tween = TweenAlpha.Begin(go, duration, toAlpha);
		tween.from = 0f;
		tween.value = 0f;
		if (onFinished != null)
		{
			EventDelegate.Add(tween.onFinished, onFinished, true);
		}
	}
}
