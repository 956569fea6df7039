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
}
