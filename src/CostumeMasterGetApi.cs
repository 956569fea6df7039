/*
 * Fetches costume master data from /api/get_costume_all for one costume type. The type is not a
 * Send argument: SetCostumeType must store it on the instance first, and Send then copies it into
 * the request.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// CostumeMasterGetApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CostumeMasterGetApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/get_costume_all";

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CostumeMasterGetApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CostumeMasterGetApi(){}

	/// <summary>
	/// Holds the type that Send puts in the request. If SetCostumeType is never called it stays at
	/// the int default of 0, and 0 is what gets sent.
	/// </summary>
	private int costume_type;
	public void SetCostumeType( int value ) {
		costume_type = value;
	}
	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		RequestCostumeMasterGetParams request = new RequestCostumeMasterGetParams();
	
		request.costume_type = costume_type;
		
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
