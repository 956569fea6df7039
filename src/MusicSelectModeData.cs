using System.Collections.Generic;

/// <summary>
/// The songs of one mode of the stage select; musicDataList is null when the mode has none.
/// </summary>
public class MusicSelectModeData
{
	public List<MusicData> musicDataList;
	public int musicNum;
}
