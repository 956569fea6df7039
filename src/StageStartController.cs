using api.response.data;
using com.solvedex.harvest;

/// <summary>
/// StageStartController
/// </summary>
public class StageStartController : BaseApiController 
{
    public StageStartController()
    {
    }

    public void Send()
    {
        StageStartAPI api = new StageStartAPI();
        api.Send<ResponseStageStartParams>(OnSucceed, OnError);
    }

    public void OnSucceed( ResponseParams<ResponseStageStartParams> responseParams )
    {
        ResponseStageStartParams body = responseParams.body;

        NetworkErrorHandler.Assert( body);

        MusicStart musicStartData = body.music_start;
        // asset_data and music_srx arrive beside music_start, not inside it, so they are copied in
        // first to persist a single object.
        musicStartData.asset_data = body.asset_data;
        musicStartData.music_srx = body.music_srx;
        
        SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<MusicStart>(musicStartData, SaveKey.Id.MusicStart.ToString() );

        // Both request params are fetched from MemoryDataManager and edited in place rather than
        // replaced, and this happens before controller.Send.
        RequestGetMusicURLParams param = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<RequestGetMusicURLParams>();
        param.music_id = musicStartData.music_data.music_data.music_id;

        RequestSetMusicCopyrightParams copyrightParams = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<RequestSetMusicCopyrightParams>();
        copyrightParams.music_id = musicStartData.music_data.music_data.music_id;

        GetMusicURLController controller = new GetMusicURLController();
        controller.Send();
    }

    public void OnError( NetworkManager.ErrorCode returnCode, string error )
    {
        Log.Info("Server Post Failded : ErrorCode=" + returnCode + ", error=" + error, Log.ERichTextColor.normal);
    }
}
