/*
 * Requests the costumes owned by one character from /api/get_costume. The id comes from the
 * SendCharacterListToDetail memory entry, not from SendToDetail as in the character detail and
 * select requests, so that entry must hold the character before Send. CostumeListGetApiController
 * later matches the results against the same entry.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// CostumeListGetApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CostumeListGetApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/get_costume";

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CostumeListGetApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CostumeListGetApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		RequestCostumeListGetParams request = new RequestCostumeListGetParams();
		SendCharacterListToDetail character = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCharacterListToDetail>();
		request.character_id = character.characterID;
		
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
