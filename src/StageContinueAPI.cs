/*
 * Sends a stage continue request to /api/set_stage_continue, building it from the
 * StageContinueParams held in MemoryDataManager.
 */
using System;

public class StageContinueAPI : IApi
{
	private const String API = "/api/set_stage_continue";

	public StageContinueAPI()
	{
	}

	public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, String>
		onError) where BodyType : ResponseBodyParams
	{
		// The caller must store StageContinueParams before Send; StageContinueAPIController clears
		// it once either handler runs.
		var memory = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageContinueParams>();

		// リクエストパラメータの作成
		var request = new RequestStageContinueParams();
		request.continue_type = memory.continue_type;
		request.play_id = memory.play_id;

		SingletonMonoBehaviour<NetworkManager>.Instance.Send(API, request, onSucceed, onError);
	}
}
