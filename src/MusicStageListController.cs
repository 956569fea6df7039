/*
 * Fetches the song and stage list from the server and keeps it in the in-memory
 * MusicStageListData, from which the stage select builds its MusicSelectData. Send posts a bare
 * base request; on success the reply's body fields overwrite the stored object's, and Succeed then
 * reports this controller's type.
 */
using com.solvedex.harvest;

/// <summary>
/// Gets the songs and stages with the user's best results for the stage select screen.
/// </summary>
public class MusicStageListController : BaseApiController
{
	private const string API = "/api/get_music_stage_list";

	public void Send()
	{
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<ResponseMusicStageListParams>(API, new BaseRequestParams(), OnSucceed, OnError);
	}

	private void OnSucceed(ResponseParams<ResponseMusicStageListParams> responseParams)
	{
		MusicStageListData data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<MusicStageListData>();
		data.musicList = responseParams.body.music_list;
		data.assetData = responseParams.body.asset_data;
		data.bannerAssetID = responseParams.body.banner_asset_id;
		data.miracleTime = responseParams.body.miracle_time;
		data.miracleNum = responseParams.body.miracle_num;
		Succeed(GetType());
	}

	private void OnError(NetworkManager.ErrorCode code, string error)
	{
		// An error is only logged, and the stored list keeps whatever it held before.
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", code, error), Log.ERichTextColor.normal);
	}
}
