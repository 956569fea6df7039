using System;

/// <summary>
/// Asks for the versions of the resource zips.
/// </summary>
public class GetResourceApi : IApi
{
	private const string API = "/api/get_resource";

	public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
	{
		SingletonMonoBehaviour<NetworkManager>.Instance.Send(API, new BaseRequestParams(), onSucceed, onError);
	}
}
