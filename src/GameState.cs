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

	public enum PanelState
	{
		StartOpen,
		EndOpen,
		StartClose,
		EndClose
	}

	/// <summary>The name of the open panel; "" when none.</summary>
	public string openPanel = "";

	public PanelState panelState = PanelState.EndClose;

	public void ChangeOpenPanel(string name)
	{
		openPanel = name;
	}

	public void ChangePanelState(PanelState state)
	{
		panelState = state;
	}
}
