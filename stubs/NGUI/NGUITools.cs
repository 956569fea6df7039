// Stand-in for NGUI's NGUITools (the NGUI package cannot be had here): the helpers the scripts call.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Detaches every child and destroys it at the end of the frame.</summary>
	public static void DestroyChildren(Transform t)
	{
		while (t.childCount != 0)
		{
			Transform child = t.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}
}
