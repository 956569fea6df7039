using UnityEngine;
using System;

/// <summary>
/// Small functions shared by screens and APIs.
/// </summary>
public static class CommonUtil
{
	/// <summary>Makes this device's GUID and saves it.</summary>
	public static string CreateAndSaveGuid()
	{
		string guid = Guid.NewGuid().ToString();
		SingletonMonoBehaviour<PersistentDataManager>.Instance.SaveString(guid, SaveKey.Id.GUID.ToString());
		return guid;
	}

	/// <summary>The first asset of that kind, thing and position in the list; null when there is none or no list.</summary>
	public static api.response.data.AssetData FindAssetData(System.Collections.Generic.List<api.response.data.AssetData> list, int type, int id, int position = 0)
	{
		if (list == null)
		{
			return null;
		}
		return list.Find(a => a.type == type && a.id == id && a.position == position);
	}

	/// <summary>Hides the tutorial's finger.</summary>
	public static void FingerDisable(GameObject fingerPanel)
	{
		fingerPanel.SetActive(false);
	}

	/// <summary>Shows the tutorial's finger at that place.</summary>
	public static void FingerMove(GameObject fingerPanel, float x, float y)
	{
		fingerPanel.transform.localPosition = new Vector3(x, y, 0f);
		fingerPanel.SetActive(true);
	}
}
