/*
 * Tells the server which character was selected by posting its id to /api/character/select. Like
 * CharacterDetailApi, it reads characterID from the SendToDetail memory entry rather than from an
 * argument, so that entry must be filled before Send. Send has the same generic shape as the other
 * API classes.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterSelectApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterSelectApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/character/select";
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterSelectApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterSelectApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		RequestCharacterSelectParams request = new RequestCharacterSelectParams();
		SendToDetail character = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToDetail>();

		request.character_id = character.characterID;

		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
