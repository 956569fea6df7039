/*
 * Sends the resource request with an empty base request, stores the response body in
 * MemoryDataManager and calls callbackSucceeded. On error it logs and calls callbackFailed.
 */
using com.solvedex.harvest;

/// <summary>
/// Gets the versions of the resource zips into memory (ResponseGetResourceParams).
/// </summary>
public class GetResourceApiController : BaseApiController
{
	public void Send()
	{
		new GetResourceApi().Send<ResponseGetResourceParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseGetResourceParams> responseParams)
	{
		// Stored before the callback, so the callback can read it.
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Set(responseParams.body);
		callbackSucceeded();
	}

	public void OnError(NetworkManager.ErrorCode returnCode, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		callbackFailed();
	}
}
