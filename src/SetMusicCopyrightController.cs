using System;
using com.solvedex.harvest;

/// <summary>
/// The last step of a stage start: once the server has the copyright request, the scene load
/// waiting for the stage start may go on.
/// </summary>
public class SetMusicCopyrightController : BaseApiController
{
	public void Send()
	{
		var api = new SetMusicCopyrightAPI();
		api.Send<ResponseBodyParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseBodyParams> responseParams)
	{
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<RequestSetMusicCopyrightParams>();
		Succeed(GetType());
	}

	public void OnError(NetworkManager.ErrorCode returnCode, String error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
