/// <summary>
/// Reads and records the version of a character's clothes in the CostumeFileList.
/// </summary>
public static class CostumeFileListController
{
	/// <summary>The version on the device; 0 when there is none.</summary>
	public static int GetVersion(CostumeFileList list, int characterId, int clothId)
	{
		CostumeFile file = Find(list, characterId, clothId);
		return file == null ? 0 : file.version;
	}

	public static void SetVersion(CostumeFileList list, int characterId, int clothId, int version)
	{
		CostumeFile file = Find(list, characterId, clothId);
		if (file == null)
		{
			file = new CostumeFile();
			file.character_id = characterId;
			file.cloth_id = clothId;
			list.costume_file.Add(file);
		}
		file.version = version;
	}

	private static CostumeFile Find(CostumeFileList list, int characterId, int clothId)
	{
		return list.costume_file.Find(f => f.character_id == characterId && f.cloth_id == clothId);
	}
}
