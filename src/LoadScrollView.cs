using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll view over a long data list that keeps a pool of at most loadKeepNum item objects under
/// its "Grid". The pool holds a window of the data, from GetListCount() minus the pool size to
/// GetListCount() - 1. When a scroll passes whole lines of items, the window shifts by that many
/// items and create(shift) lets the owner redraw the pool.
/// </summary>
public class LoadScrollView : MonoBehaviour
{
	public delegate void CreateDelegate(int shiftNum);

	public CreateDelegate create;

	/// <summary>The length of one line of items along the scroll.</summary>
	public int itemSize = 100;

	public int loadKeepNum = 20;

	/// <summary>Items in one line.</summary>
	public int lineNum = 1;

	private int loadDataMax;

	/// <summary>The data index of the first pooled object.</summary>
	private int first;

	private List<GameObject> list = new List<GameObject>();

	private void Start()
	{
		GetComponent<UIPanel>().onClipMove += OnClipMove;
	}

	public void SetStatus(int itemSize, int loadDataMax, int loadKeepNum, int lineNum)
	{
		this.itemSize = itemSize;
		this.loadDataMax = loadDataMax;
		this.loadKeepNum = loadKeepNum;
		this.lineNum = lineNum;
	}

	public void SetLoadDataMax(int loadDataMax)
	{
		this.loadDataMax = loadDataMax;
	}

	/// <summary>Fills the pool up to the smaller of loadKeepNum and the data count.</summary>
	public void Init(Object original)
	{
		CreateData(original, Mathf.Min(loadKeepNum, loadDataMax) - list.Count);
	}

	/// <summary>Adds num objects to the pool, named after the original and their pool index.</summary>
	public void CreateData(Object original, int num)
	{
		Transform grid = transform.Find("Grid");
		for (int i = 0; i < num; i++)
		{
			GameObject obj = Instantiate(original, grid) as GameObject;
			obj.name = original.name + " (" + list.Count + ")";
			list.Add(obj);
		}
	}

	/// <summary>Forgets the pool and the window, and scrolls back to the start; the owner destroys the objects.</summary>
	public void DestroyAllData()
	{
		list.Clear();
		first = 0;
		loadDataMax = 0;
		GetComponent<UIScrollView>().ResetPosition();
	}

	public int GetObjectNum()
	{
		return list.Count;
	}

	public List<GameObject> GetList()
	{
		return list;
	}

	public GameObject GetListObject(int index)
	{
		return list[index];
	}

	/// <summary>One past the data index of the last pooled object.</summary>
	public int GetListCount()
	{
		return first + list.Count;
	}

	public int GetLoadKeepNum()
	{
		return loadKeepNum;
	}

	/// <summary>Shifts the window to the first whole line in view.</summary>
	private void OnClipMove(UIPanel panel)
	{
		UIScrollView view = GetComponent<UIScrollView>();
		float offset = view != null && view.movement == UIScrollView.Movement.Horizontal ? panel.clipOffset.x : -panel.clipOffset.y;
		int next = Mathf.Clamp(Mathf.FloorToInt(offset / itemSize) * lineNum, 0, Mathf.Max(0, loadDataMax - list.Count));
		if (next == first)
		{
			return;
		}
		int shift = next - first;
		first = next;
		if (create != null)
		{
			create(shift);
		}
	}
}
