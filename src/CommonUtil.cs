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
