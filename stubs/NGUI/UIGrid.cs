// Stand-in for NGUI's UIGrid (the NGUI package cannot be had here): lays its children out in rows of
// cells, in child order, on Reposition or on the update after repositionNow is set.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		int i = 0;
		foreach (Transform t in transform)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0, cell = maxPerLine > 0 ? i % maxPerLine : i;
			t.localPosition = new Vector3(cell * cellWidth, -line * cellHeight, 0f);
			i++;
		}
	}
}
