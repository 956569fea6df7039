/// <summary>
/// The result of one played stage, saved under SaveKey.Id.StageResult for the result scene and
/// its request.
/// </summary>
public class ResultData : IPersistentData
{
	public int musicID;

	public int stageID;

	public string stageName;

	/// <summary>1 Easy, 2 Normal, 3 Hard, 4 Extra.</summary>
	public int stageRank;

	/// <summary>The name of the stage rank, as StageData.GetDegreeOfDifficulty gives it.</summary>
	public string degreeOfDifficulty;

	public int elegantCount;

	public int goodCount;

	public int badCount;

	public int missCount;

	public int maxCombo;

	/// <summary>1 when every note was comboed, else 0.</summary>
	public int fullComboFlag;

	public int partyScore;

	public int playID;

	public int character_id;
}
