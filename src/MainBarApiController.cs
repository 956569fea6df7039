using com.solvedex.harvest;

/// <summary>
/// Refreshes the user shown in the main bar (level, stones, energy) and saves the user's data.
/// </summary>
public class MainBarApiController : BaseApiController
{
	private const string API = "/api/get_main_bar";

	public void Send()
	{
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<ResponseMainBarParams>(API, new BaseRequestParams(), OnSucceed, OnError);
	}

	private void OnSucceed(ResponseParams<ResponseMainBarParams> responseParams)
	{
		UserData userData = SingletonMonoBehaviour<GameManager>.Instance.userData;
		userData.user = responseParams.body.gmd_user;
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<UserData>(userData, SaveKey.Id.UserData.ToString());
		Succeed(GetType());
	}

	private void OnError(NetworkManager.ErrorCode code, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", code, error), Log.ERichTextColor.normal);
	}
}
