/// <summary>
/// The stage select's choice, handed on to the stage start; kept so that the select shows it again
/// when the player comes back.
/// </summary>
public class SendMusicSelectToStageCheck : IMemoryData
{
	public int selectMode;
	public int selectStage;
	public int selectLevel;
	public bool training;
}
