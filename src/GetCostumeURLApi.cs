using System;

/// <summary>
/// Asks where the costume of the SendCostumeChangeToApiGetURL held in memory lies.
/// </summary>
public class GetCostumeURLApi : IApi
{
	private const string API = "/api/get_costume_url";

	public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
	{
		var request = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCostumeChangeToApiGetURL>();
		SingletonMonoBehaviour<NetworkManager>.Instance.Send(API, request, onSucceed, onError);
	}
}
