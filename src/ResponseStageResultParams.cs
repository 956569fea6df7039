/*
 * Body type of the stage-result reply; StageResultController.OnSucceed copies asset_data into
 * stage_end before it saves stage_end.
 */
using api.response.data;
using System.Collections.Generic;

// レスポンス用パラメータ
public class ResponseStageResultParams : ResponseBodyParams
{
    public ResponseStageResultParams()
    {
    }

	public StageEnd stage_end
    {
        get;
        set;
    }

	public List<AssetData> asset_data
    {
        get;
        set;
    }
}
