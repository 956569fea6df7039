/// <summary>
/// What the stage result panel shows of a cleared stage.
/// </summary>
public class StageResultSuccessData
{
	/// <summary>0 D, 1 C, 2 B, 3 A, 4 S, 5 or more SS.</summary>
	public int ClearRank { get; set; }

	public string StageName { get; set; }

	/// <summary>1 Easy, 2 Normal, 3 Hard, 4 Extra.</summary>
	public int StageRank { get; set; }

	public bool FullComboFlag { get; set; }

	public int ElegantNum { get; set; }

	public int GoodNum { get; set; }

	public int BadNum { get; set; }

	public int MissNum { get; set; }

	public int ComboNum { get; set; }

	/// <summary>Whether this play's score is the stage's high score.</summary>
	public bool HighScoreFlag { get; set; }

	public int Score { get; set; }

	public int HighScore { get; set; }
}
