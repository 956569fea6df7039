// Stand-in for NGUI's UICenterOnChild (the NGUI package cannot be had here): on a scroll view's grid,
// moves the view at once so that a child stands at the panel's centre, then calls onFinished. When
// enabled it recenters on the nearest child.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnFinished();

	public OnFinished onFinished;

	UIScrollView scrollView { get { return GetComponentInParent<UIScrollView>(); } }

	void OnEnable()
	{
		if (scrollView == null) return;
		scrollView.centerOnChild = this;
		Recenter();
	}

	/// <summary>Centers on the active child nearest to the panel's centre.</summary>
	public void Recenter()
	{
		UIScrollView view = scrollView;
		if (view == null) return;
		Transform nearest = null;
		float best = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (Offset(view, t) - (Vector3)view.panel.clipOffset).magnitude;
			if (d < best) { best = d; nearest = t; }
		}
		if (nearest != null) CenterOn(nearest);
	}

	public void CenterOn(Transform target)
	{
		UIScrollView view = scrollView;
		if (view == null || target == null) return;
		Vector3 move = (Vector3)view.panel.clipOffset - Offset(view, target);
		if (view.movement == UIScrollView.Movement.Horizontal) move.y = 0f;
		if (view.movement == UIScrollView.Movement.Vertical) move.x = 0f;
		view.MoveRelative(move);
		if (onFinished != null) onFinished();
	}

	/// <summary>Where the target stands in the scroll view's own space.</summary>
	static Vector3 Offset(UIScrollView view, Transform target)
	{
		return target.position - view.transform.position;
	}
}
