using api.response.data;

/// <summary>
/// One level of a song in the stage select: its stage, cost, difficulty, medals, whether it can be
/// played yet, and the item an event stage takes (or null).
/// </summary>
public class MusicLevelData
{
	public int stageID;
	public int energy;
	public int difficult;
	public int scoreMedal;
	public int comboMedal;
	public int clearMedal;
	public bool unlock;
	public EventItem eventItem;
}
