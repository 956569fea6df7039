using api.response.data;
using System.Collections.Generic;

/// <summary>
/// カード関連情報レスポンスボディパラメータ
/// </summary>
public class ResponseCardPertinentInfoParams : ResponseBodyParams
{
    /// <summary>
    /// カード関連情報
    /// </summary>
    /// <param name="card_pertinent_info">カード関連情報</param>
    public CardPertinent card_pertinent_info { get; set; }
    /// <summary>
    /// The caller copies this asset list into CardPertinent before it is saved.
    /// </summary>
    public List<AssetData> asset_data { get; set; }
}
