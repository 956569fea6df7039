using UnityEngine;

/// <summary>
/// Debug drawing of a hit area's rectangle.
/// </summary>
public static class HitAreaUtil
{
	/// <summary>Nothing is drawn here; the rectangle goes to the log.</summary>
	public static void DrawRect(Matrix4x4 matrix, float minx, float maxx, float miny, float maxy)
	{
		Debug.Log(string.Format("HitArea ({0}, {1}) - ({2}, {3})", minx, miny, maxx, maxy));
	}
}
