/*
 * Fetches character details and hands them to the waiting screen. OnSucceed copies four response
 * fields into the shared SaveCharacterDetailParams entry and writes each returned organization
 * into the user data. Only then does it run the entry's callback, so the callback sees both
 * updates. On failure it logs and shows an OK dialog saying the details could not be fetched, and
 * OnOk closes that dialog. The callback is not run.
 */
using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterDetailApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterDetailApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterDetailApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterDetailApiController(){}

	public void Send(){
		Log.Info("CharacterDetailApiController Send", Log.ERichTextColor.normal);

		CharacterDetailApi api = new CharacterDetailApi();
		api.Send<ResponseCharacterDetailParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseCharacterDetailParams> responseParams){
		ResponseCharacterDetailParams body = responseParams.body;
		SaveCharacterDetailParams save = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SaveCharacterDetailParams>();

		save.character_organization = body.character_organization;
		save.closeness_character 	= body.closeness_character;
		save.asset 					= body.asset;
		save.main_character			= body.main_character;

		// Each returned organization is passed to ReplaceCharacterOrganization in turn, so two
		// organizations mean two calls.
		foreach(api.response.data.CharacterOrganization organ in body.character_organization) {
			SingletonMonoBehaviour<GameManager>.Instance.userData.ReplaceCharacterOrganization(organ);
		}

		save.callback();
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogOk("キャラクタ詳細の取得に失敗しました。", OnOk);
	}

	public void OnOk(){
		Log.Info("CharacterDetailApiController OnOk", Log.ERichTextColor.normal);
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
	}
}
