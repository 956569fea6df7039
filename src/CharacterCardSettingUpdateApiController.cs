/*
 * Sends the card setting through CharacterCardSettingUpdateApi. On success it moves an unfinished
 * tutorial on to the stage list step, drops the shared card-set entry and calls the delegate that
 * entry carried, so the calling screen can continue. The response body is not read. OnError only
 * logs, which leaves the entry in memory and the delegate uncalled.
 */
using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterCardSettingUpdateApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterCardSettingUpdateApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterCardSettingUpdateApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterCardSettingUpdateApiController(){}

	public void Send(){	
		CharacterCardSettingUpdateApi api = new CharacterCardSettingUpdateApi();
		api.Send<ResponseCharacterCardSettingUpdateParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseCharacterCardSettingUpdateParams> responseParams){
		// チュートリアル終了判定
		if(!SingletonMonoBehaviour<GameManager>.Instance.isTutorialFinished()) {
			// クエスト一覧画面へ
			SingletonMonoBehaviour<GameManager>.Instance.state.UpdateTutorialStep(GameState.TutorialStep.StageList);
		}

		// The entry is fetched into a local before Clear, so cardSetEndDelegate is still reachable
		// after the entry is removed.
		CardSetToCharacterCardSettingUpdateApiController cardSetData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSetToCharacterCardSettingUpdateApiController>();
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<CardSetToCharacterCardSettingUpdateApiController>();

		cardSetData.cardSetEndDelegate();
	}
	
	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
