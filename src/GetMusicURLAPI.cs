using System;

/// <summary>
/// Asks where the music of the RequestGetMusicURLParams held in memory is downloaded from.
/// </summary>
public class GetMusicURLAPI : IApi
{
	private const String API = "/api/get_music_url";

	public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, String>
		onError) where BodyType : ResponseBodyParams
	{
		var request = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<RequestGetMusicURLParams>();
		SingletonMonoBehaviour<NetworkManager>.Instance.Send(API, request, onSucceed, onError);
	}
}
