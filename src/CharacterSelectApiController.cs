/*
 * Sends the character selection and, once the server accepts it, runs the callback stored in the
 * SendToPartnerSelect memory entry. No response data is used, so Send asks only for the base
 * ResponseBodyParams type. OnError only logs, so the callback runs solely on success. The entry is
 * not cleared here.
 */
using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterSelectApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterSelectApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterSelectApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterSelectApiController(){}

	public void Send(){
		Log.Info("CharacterSelectApiController Send", Log.ERichTextColor.normal);

		CharacterSelectApi api = new CharacterSelectApi();
		api.Send<ResponseBodyParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseBodyParams> responseParams){
		SendToPartnerSelect send = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToPartnerSelect>();
		send.callback();
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
