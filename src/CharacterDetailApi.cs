/*
 * Requests a character's details from /api/character/detail. Send takes no id argument and reads
 * characterID from the SendToDetail memory entry instead. CharacterSelectApi reads the same entry,
 * so it must hold the chosen character before either Send runs. The typed result goes to the
 * callbacks the controller passes in.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterDetailApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterDetailApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/character/detail";

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterDetailApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterDetailApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		RequestCharacterDetailParams request = new RequestCharacterDetailParams();
		SendToDetail character = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToDetail>();

		request.character_id = character.characterID;

		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
