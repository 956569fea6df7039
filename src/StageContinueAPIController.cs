/*
 * Runs the stage continue call and routes the outcome back through the callbacks stored in
 * StageContinueParams. Each handler invokes its callback if one is set and then clears the stored
 * params, so a second Send needs them stored again.
 */
using api.response.data;
using System;
using com.solvedex.harvest;

public class StageContinueAPIController : BaseApiController
{
	public StageContinueAPIController()
	{
	}

	public void Send()
	{
		var api = new StageContinueAPI();
		api.Send<ResponseBodyParams>(OnSucceed, OnError);
	}

	// Successハンドラ
	// 成功した時
	public void OnSucceed(ResponseParams<ResponseBodyParams> responseParams)
	{
		var body = responseParams.body;
		// The body goes through NetworkErrorHandler.Assert before the success callback runs.
		NetworkErrorHandler.Assert(body);

		// コールバック呼び出し
		var param = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageContinueParams>();
		if (param.callback != null)
		{
			param.callback();
		}

		// メモリ破棄
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<StageContinueParams>();
	}

	// データ待ち合わせエラーハンドラ
	// 失敗した時
	public void OnError(NetworkManager.ErrorCode returnCode, String error)
	{
		// Unlike the stage-result controller, a failure here also reaches the caller, through
		// errorCallback.
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);

		// コールバック呼び出し
		var param = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageContinueParams>();
		if (param.errorCallback != null)
		{
			param.errorCallback();
		}

		// メモリ破棄
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<StageContinueParams>();
	}
}
