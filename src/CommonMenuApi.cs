/*
 * Posts an empty BaseRequestParams to /api/get_home to fetch the home screen data. It reads no
 * memory entry and takes only the two callbacks, so a caller such as CommonMenuApiController can
 * send it without any setup.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// CommonMenuApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CommonMenuApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/get_home";

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CommonMenuApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CommonMenuApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		BaseRequestParams request = new BaseRequestParams();
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
