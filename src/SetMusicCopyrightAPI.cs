/*
 * Posts the RequestSetMusicCopyrightParams found in MemoryDataManager, as stored, to
 * set_music_copyright. SetMusicCopyrightController clears that request once the server accepts it.
 */
using System;

/// <summary>
/// Sends the RequestSetMusicCopyrightParams held in memory.
/// </summary>
public class SetMusicCopyrightAPI : IApi
{
	private const String API = "/api/set_music_copyright";

	public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, String>
		onError) where BodyType : ResponseBodyParams
	{
		var request = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<RequestSetMusicCopyrightParams>();
		SingletonMonoBehaviour<NetworkManager>.Instance.Send(API, request, onSucceed, onError);
	}
}
