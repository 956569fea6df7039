using api.response.data;
using api.response.data.common;
using System.Collections.Generic;

/// <summary>
/// カード進化確認レスポンスボディパラメータ
/// </summary>
public class ResponseCardEvolveCheckParams : ResponseBodyParams
{
    /// <summary>
    /// エボリューション結果情報
    /// </summary>
    /// <param>エボリューション結果情報</param>
    public ResponseCardEvolveCheckData evolution_result { get; set; }

    /// <summary>
    /// アセット情報
    /// </summary>
    /// <param>アセット情報</param>
    public List<AssetData> asset_data { get; set; }
}

// カード進化確認通信リザルトデータ
public class ResponseCardEvolveCheckData : IMemoryData
{
    /// <summary>
    /// 進化前のカード情報
    /// </summary>
    public CardData before_card { get; set; }

    /// <summary>
    /// 成長したカードのカード情報
    /// </summary>
    public CardData after_card { get; set; }
}
