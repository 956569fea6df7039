/// <summary>
/// Where the game is: its state, the open panel and the panel's phase.
/// </summary>
public class GameState
{
	public enum State
	{
		Title,
		Home,
		Webview
	}

	public State state = State.Title;

	/// <summary>Back to the title's state after an error.</summary>
	public void RecoveryError()
	{
		state = State.Title;
	}
}
