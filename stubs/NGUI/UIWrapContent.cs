// Stand-in for NGUI's UIWrapContent (the NGUI package cannot be had here): on a scroll view's grid,
// children stand itemSize apart along the view's axis, and a child that falls more than half the
// content's length from the panel's centre moves to the other end, so the list loops.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;
	public bool cullContent = true;

	UIScrollView scrollView { get { return GetComponentInParent<UIScrollView>(); } }
	bool horizontal { get { UIScrollView v = scrollView; return v == null || v.movement != UIScrollView.Movement.Vertical; } }

	void Start()
	{
		SortAlphabetically();
		WrapContent();
		UIScrollView view = scrollView;
		if (view != null) view.panel.onClipMove = OnMove;
	}

	protected virtual void OnMove(UIPanel panel)
	{
		WrapContent();
	}

	/// <summary>Orders the children by name and sets them itemSize apart.</summary>
	public void SortAlphabetically()
	{
		List<Transform> list = transform.Cast<Transform>().OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();
		for (int i = 0; i < list.Count; i++)
		{
			list[i].SetAsLastSibling();
			list[i].localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
		}
	}

	public void WrapContent()
	{
		UIScrollView view = scrollView;
		if (view == null || transform.childCount == 0) return;
		float extents = itemSize * transform.childCount * 0.5f;
		Vector3 center = (Vector3)view.panel.clipOffset - (transform.position - view.transform.position);
		foreach (Transform t in transform)
		{
			Vector3 p = t.localPosition;
			float distance = horizontal ? p.x - center.x : p.y - center.y;
			float shift = distance < -extents ? extents * 2f : distance > extents ? -extents * 2f : 0f;
			if (horizontal) p.x += shift;
			else p.y += shift;
			t.localPosition = p;
		}
	}
}
