/// <summary>
/// The keys of saved and in-memory data; each name is the key of its save file.
/// </summary>
public class SaveKey
{
	public enum Id
	{
		GUID,
		UserData,
		MusicStart,
		StageResult,
		StageEnd,
		UnreadStory,
		OptionMenuData,
		CostumeFileList,
		PurchaseReceipt,
		DebugInfo,
		NCMBData,
		FirstContactData,
		ScenarioFileList,
		ScenarioOption,
		CardPertinent,
		SaveCharacterList,
		ClosenessRanking,
		DatabaseVersion,
		HomeSceneMessageInformation,
		LastLoginTime,
		MultiLoginBunusPageActive
	}
}
