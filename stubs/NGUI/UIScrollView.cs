// Stand-in for NGUI's UIScrollView (the NGUI package cannot be had here): a drag (the host's `drag`,
// sent as OnDrag) moves the panel along its axis, as NGUI's MoveRelative does: the object moves by
// the delta and the panel's clip offset by the opposite. Then the view coasts for two frames
// (onMomentumMove), and its UICenterOnChild, if enabled, recenters.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }
	public delegate void OnDragNotification();

	public Movement movement;
	public OnDragNotification onDragStarted, onDragFinished, onMomentumMove;
	public UICenterOnChild centerOnChild;
	int coasting;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	void OnDrag(Vector2 delta)
	{
		if (!enabled) return;
		if (onDragStarted != null) onDragStarted();
		MoveRelative(new Vector3(movement == Movement.Vertical ? 0f : delta.x, movement == Movement.Horizontal ? 0f : delta.y, 0f));
		if (onDragFinished != null) onDragFinished();
		if (centerOnChild != null && centerOnChild.enabled) centerOnChild.Recenter();
		coasting = 2;
	}

	void LateUpdate()
	{
		if (coasting == 0) return;
		coasting--;
		if (onMomentumMove != null) onMomentumMove();
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
	}

	/// <summary>Back to the start: clip offset zero.</summary>
	public void ResetPosition()
	{
		MoveRelative(panel.clipOffset);
	}
}
