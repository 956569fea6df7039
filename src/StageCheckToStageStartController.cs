/// <summary>
/// The stage the stage check screen chose, handed to the stage start request.
/// </summary>
public class StageCheckToStageStartController : IMemoryData
{
	public int musicID;

	public int stageID;

	public int guestID;

	/// <summary>1 for a training play, else 0.</summary>
	public int training;

	public int characterID;

	public int organizationID;
}
