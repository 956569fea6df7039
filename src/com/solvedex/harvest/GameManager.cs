namespace com.solvedex.harvest
{
	/// <summary>
	/// The state of the game and the user's data for the whole run.
	/// </summary>
	public class GameManager : SingletonMonoBehaviour<GameManager>
	{
		public GameState state = new GameState();

		public UserData userData = new UserData();

		/// <summary>True once the tutorial has reached its last step.</summary>
		public bool isTutorialFinished()
		{
			return state.tutorialStep >= GameState.TutorialStep.End;
		}
	}
}
