using UnityEngine;

/// <summary>
/// Calls flickDelegate with the direction (-1, 0 or 1 on each axis) of a drag on its object that
/// is at least flickLength long; flickY off ignores vertical flicks.
/// </summary>
public class FlickObject : MonoBehaviour
{
	public delegate void FlickDelegate(int x, int y);

	public FlickDelegate flickDelegate;

	public bool flickY = true;

	public float flickLength = 30f;

	private void OnDrag(Vector2 delta)
	{
		int x = Mathf.Abs(delta.x) >= flickLength ? (delta.x > 0 ? 1 : -1) : 0;
		int y = flickY && Mathf.Abs(delta.y) >= flickLength ? (delta.y > 0 ? 1 : -1) : 0;
		if ((x != 0 || y != 0) && flickDelegate != null)
		{
			flickDelegate(x, y);
		}
	}
}
