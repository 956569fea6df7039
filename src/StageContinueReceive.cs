/// <summary>
/// What the stage continue request hands back to the play scene.
/// </summary>
public class StageContinueReceive
{
	/// <summary>Runs when the continue or retire request ends.</summary>
	public delegate void Callback();
}
