using System.Collections.Generic;

/// <summary>
/// The costumes and resource zips on the device, saved under SaveKey.Id.CostumeFileList.
/// </summary>
public class CostumeFileList : IPersistentData
{
	public List<CostumeFile> costume_file;
}
