using System.Collections.Generic;

/// <summary>
/// The home lines as kept in CHTInstanceManager, saved with Easy Save under HomeSceneMessageInformation.
/// </summary>
public class CMessageInformationES2IOWrapper : CHTWrapper<List<CMessageInformation>>
{
	public CMessageInformationES2IOWrapper(List<CMessageInformation> value) : base(value)
	{
	}

	/// <summary>The saved lines, or null when none are saved.</summary>
	public static CMessageInformationES2IOWrapper Load()
	{
		string key = SaveKey.Id.HomeSceneMessageInformation.ToString();
		if (!ES2.Exists(key))
		{
			return null;
		}
		return new CMessageInformationES2IOWrapper(ES2.Load<List<CMessageInformation>>(key));
	}
}
