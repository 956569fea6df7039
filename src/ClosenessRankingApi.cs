/*
 * Requests the closeness ranking from /api/get_closeness_ranking. Send reads rankingID from the
 * SendClosenessRankingToClosenessRankingApiController memory entry and sends it as the request's
 * times field. The caller must fill that entry before Send, and the controller later reads the
 * same entry for an optional callback.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// ClosenessRankingApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ClosenessRankingApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/get_closeness_ranking";
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ClosenessRankingApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ClosenessRankingApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		RequestClosenessRankingParams request = new RequestClosenessRankingParams();
		SendClosenessRankingToClosenessRankingApiController sendData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendClosenessRankingToClosenessRankingApiController>();
		// The ranking id is sent under the field name times.
		request.times = sendData.rankingID;

		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
