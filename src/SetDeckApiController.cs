using com.solvedex.harvest;

/// <summary>
/// Sends the deck save; on success the user's decks become the server's and are saved, the
/// handoff is cleared and its callback called.
/// </summary>
public class SetDeckApiController : BaseApiController
{
	public void Send()
	{
		new SetDeckApi().Send<ResponseSetDeckParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseSetDeckParams> responseParams)
	{
		UserData userData = SingletonMonoBehaviour<GameManager>.Instance.userData;
		userData.userDeck = responseParams.body.gmd_user_deck;
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<UserData>(userData, SaveKey.Id.UserData.ToString());
		FormationToSetDeckApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<FormationToSetDeckApiController>();
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<FormationToSetDeckApiController>();
		if (data.callback != null)
		{
			data.callback();
		}
	}

	public void OnError(NetworkManager.ErrorCode returnCode, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
