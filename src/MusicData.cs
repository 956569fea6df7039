/// <summary>
/// A song as the stage select shows it (not api.response.data.MusicData, the song of a stage
/// start): name, new mark, kind, and its stages by level (null where it has none).
/// </summary>
public class MusicData
{
	public string name;
	public bool newFlg;
	public int musicID;
	public string kind;
	public int kindID;
	public MusicLevelData[] level = new MusicLevelData[MusicSelectData.LEVEL_NUM];
}
