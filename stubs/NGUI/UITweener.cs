// Stand-in for NGUI's UITweener (the NGUI package cannot be had here): a tween that runs once from
// factor 0 to 1 over its duration in unscaled time, then disables itself and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	[SerializeField] float mFactor;

	void Update()
	{
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.unscaledDeltaTime / duration) : 1f;
		OnUpdate(mFactor, mFactor >= 1f);
		if (mFactor < 1f) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>The object's tween of that type (added when missing), restarted with this duration.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mFactor = 0f;
		comp.duration = duration;
		comp.enabled = true;
		return comp;
	}
}
