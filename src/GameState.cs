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

	/// <summary>Moves the game to that state.</summary>
	public void ChangeState(State state)
	{
		this.state = state;
	}

	/// <summary>The tutorial's steps; the values are the server's tutorial_step, End its tutorial_end_step.</summary>
	public enum TutorialStep
	{
		Start = 0,
		StageList = 1,
		End = 100
	}

	public TutorialStep tutorialStep = TutorialStep.End;

	public void UpdateTutorialStep(TutorialStep step)
	{
		tutorialStep = step;
	}
}
