/*
 * Posts a bare BaseRequestParams to the get_startup endpoint through NetworkManager, passing the
 * success and error callbacks straight through.
 */
using System;

public class StartupApi : IApi 
{
	const string API = "/api/get_startup";
	
    public void Send<BodyType>( Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
	{
		BaseRequestParams param = new BaseRequestParams();
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>( API, param, onSucceed, onError);
	}
}
