// Stand-in for NGUI's UIPanel (the NGUI package cannot be had here): the clip offset of a scrolled
// panel; moving it calls onClipMove. Nothing is clipped or drawn.
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);

	public OnClippingMoved onClipMove;
	[SerializeField] Vector2 mClipOffset;

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset == value) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}
}
