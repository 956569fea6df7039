/*
 * Posts a plain BaseRequestParams to /api/character to fetch the user's character list. The
 * request carries no fields of its own and reads no memory entry, so nothing has to be prepared
 * before Send. The response type and both callbacks come from the caller, here
 * CharacterListApiController.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterListApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterListApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/character";

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterListApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterListApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		BaseRequestParams request = new BaseRequestParams();
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
