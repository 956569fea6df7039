/*
 * Creates a row of page-indicator lamps from a prefab as children of this object, lights the one
 * at a given index, and can later move the light or destroy every lamp.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageLampParent : MonoBehaviour
{
	private List<PageLamp> list;

	public int num;

	public void Init(int num, int select, int depth = 0)
	{
		List<GameObject> lamps = new List<GameObject>();
		// The list is replaced on each call, so call DestroyAllData first or earlier lamps remain
		// as children.
		this.list = new List<PageLamp>();
		for (int i = 0; i < num; i++)
		{
			GameObject lampObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Gacha/PageLamp")) as GameObject;
			PageLamp comp = GameObjectUtil.GetComp<PageLamp>(lampObject);
			UISprite sprite = GameObjectUtil.GetComp<UISprite>(lampObject);
			comp.SetData(i, i == select);
			this.list.Add(comp);
			sprite.depth = depth;
			lamps.Add(lampObject);
		}
		GameObjectUtil.AddChildren(base.gameObject, lamps);
	}

	public void DestroyAllData()
	{
		foreach (GameObject child in GameObjectUtil.GetChildren(base.gameObject))
		{
			UnityEngine.Object.Destroy(child);
		}
		// Destroy is deferred to the frame's end, so detaching removes the children from this
		// transform at once.
		base.gameObject.transform.DetachChildren();
	}

	public void SetValue(int num)
	{
		int index = 0;
		foreach (PageLamp lamp in this.list)
		{
			// Lamps are matched by list position, so num 2 lights only the third lamp, and an
			// out-of-range num turns all off.
			lamp.SetLamp(index == num);
			index++;
		}
	}
}
