/*
 * Builds the end-of-stage request from the ResultData saved under SaveKey.Id.StageResult and posts
 * it to /api/set_end_music.
 */
using System;

public class StageResultAPI : IApi
{
	private const String API = "/api/set_end_music";

	public StageResultAPI()
	{
	}

	public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, String>
		onError) where BodyType : ResponseBodyParams
	{
		// リザルトのリクエストデータを作成する
		ResultData saveData = SingletonMonoBehaviour<PersistentDataManager>.Instance.
			Load<ResultData>(SaveKey.Id.StageResult.ToString());

		// リクエストパラメータの作成
		var request = new RequestStageResultParams();
		// Each request field is copied one to one from the saved result, with no value computed or
		// checked here, so that record must already be saved before Send.
		request.music_id = saveData.musicID;
		request.stage_id = saveData.stageID;
		request.score = saveData.partyScore;
		request.combo = saveData.maxCombo;
		request.perfect_flg = saveData.fullComboFlag;
		request.elegant_value = saveData.elegantCount;
		request.good_value = saveData.goodCount;
		request.bad_value = saveData.badCount;
		request.miss_value = saveData.missCount;
		request.play_id = saveData.playID;

		SingletonMonoBehaviour<NetworkManager>.Instance.Send(API, request, onSucceed, onError);
	}
}
