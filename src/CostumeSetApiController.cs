/*
 * Sends the costume change and, on success, mirrors it locally. The character whose character_id
 * matches the stored change request gets the new costume_id. On error it logs and returns the game
 * to the Home state.
 */
using UnityEngine;
using com.solvedex.harvest;

public class CostumeSetApiController
{

	public CostumeSetApiController()
	{
	}

    public void Send()
    {
		
		CostumeSetApi costumeSetApi = new CostumeSetApi();
        costumeSetApi.Send<ResponseCostumeSetParams>(
            OnSucceed,
            OnError);
		
    }


	public void OnSucceed(ResponseParams<ResponseCostumeSetParams> responseParams)
    {
        Log.Info("API=LoginBonus", Log.ERichTextColor.normal);
        Log.Info("responseParams.cs=" + responseParams.cs, Log.ERichTextColor.normal);
        Log.Info("responseParams.result=" + responseParams.body.result, Log.ERichTextColor.normal);
        Log.Info("responseParams.body.ott=" + responseParams.body.ott, Log.ERichTextColor.normal);


		var costumeData= SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCostumeChangeToApi>();

		UserData userData=SingletonMonoBehaviour<GameManager>.Instance.userData;
		// Aborts through the error handler when no user data is loaded, before the loop reads it.
		ErrorHandler.Assert(Validator.NotNull, userData, ErrorHandler.MoveStart, "データの取得に失敗しました。");

		// Only the first matching character is updated; if none matches, local data stays as it
		// was.
		for(int n=0;n < userData.userCharacter.Count;n++)
		{
			if(userData.userCharacter[n].character_id == costumeData.character_id)
			{
				userData.userCharacter[n].costume_id=costumeData.costume_id;
				break;
			}
		}
    }

	public void OnError(NetworkManager.ErrorCode returnCode, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		SingletonMonoBehaviour<GameManager>.Instance.state.ChangeState(GameState.State.Home);
	}
}
