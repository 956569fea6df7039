/*
 * Fetches the character list and saves the returned characters persistently under the
 * SaveCharacterList key. It then reports completion through the base class's Succeed with this
 * controller's type. OnError only logs, so Succeed is not reached when the request fails.
 */
using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterListApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterListApiController : BaseApiController
{
	private	System.Type	type;

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterListApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterListApiController(){}

	public void Send(){
		CharacterListApi api = new CharacterListApi();
		api.Send<ResponseCharacterListParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseCharacterListParams> responseParams){
		SaveCharacterList save = new SaveCharacterList();
		save.character = responseParams.body.character;
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<SaveCharacterList>(save, SaveKey.Id.SaveCharacterList.ToString());

		// This runs after the save, so whatever Succeed triggers finds the list already stored.
		Succeed(GetType());
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
