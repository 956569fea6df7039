using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finding children and components.
/// </summary>
public static class GameObjectUtil
{
	/// <summary>The child at that name or path, or null.</summary>
	public static GameObject GetChild(GameObject root, string path)
	{
		Transform child = root.transform.Find(path);
		return child != null ? child.gameObject : null;
	}

	/// <summary>With deep, the first descendant of that name at any depth.</summary>
	public static GameObject GetChild(GameObject root, string path, bool deep)
	{
		GameObject child = GetChild(root, path);
		if (child != null || !deep)
		{
			return child;
		}
		foreach (Transform t in root.transform)
		{
			child = GetChild(t.gameObject, path, true);
			if (child != null)
			{
				return child;
			}
		}
		return null;
	}

	public static T GetComp<T>(GameObject obj) where T : Component
	{
		return obj.GetComponent<T>();
	}

	public static List<GameObject> GetChildren(GameObject obj)
	{
		List<GameObject> list = new List<GameObject>();
		foreach (Transform t in obj.transform)
		{
			list.Add(t.gameObject);
		}
		return list;
	}

	public static void AddChildren(GameObject parent, List<GameObject> children)
	{
		foreach (GameObject child in children)
		{
			child.transform.SetParent(parent.transform, false);
			child.transform.localScale = Vector3.one;
		}
	}
}
