using com.solvedex.harvest;

/// <summary>
/// Ends the tutorial's practice stage: the server and the game record the tutorial's last step,
/// then the home scene loads.
/// </summary>
public class TutorialStageFinishApiController : BaseApiController
{
	private const string API = "/api/tutorial_manager";

	public void Send()
	{
		RequestBaseTutorialParams request = new RequestBaseTutorialParams();
		request.tutorial_step = (int)GameState.TutorialStep.End;
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<ResponseBodyParams>(API, request, OnSucceed, OnError);
	}

	private void OnSucceed(ResponseParams<ResponseBodyParams> responseParams)
	{
		SingletonMonoBehaviour<GameManager>.Instance.state.UpdateTutorialStep(GameState.TutorialStep.End);
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.HomeScene);
	}

	private void OnError(NetworkManager.ErrorCode code, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", code, error), Log.ERichTextColor.normal);
	}
}
