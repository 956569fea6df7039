using System.Collections.Generic;
using api.response.data.common;
using api.response.data;

/// <summary>
/// カード進化配合レスポンスボディパラメータ
/// </summary>
public class ResponseCardEvolveParams : ResponseBodyParams
{
    /// <summary>
    /// エボリューション結果情報
    /// </summary>
    /// <param>エボリューション結果情報</param>
    public ResponseCardEvolveData evolution_result { get; set; }
}

// カード進化配合通信リザルトデータ
public class ResponseCardEvolveData : IMemoryData
{
    // デフォルトコンストラクタ
    public ResponseCardEvolveData()
    {
    }

    /// <summary>
    /// 交換したキャラクターデータ
    /// </summary>
    /// <param>キャラクターデータ</param>
    public List<InsertCharacter> insert_character { get; set; }

    /// <summary>
    /// デッキ情報
    /// </summary>
    /// <param>デッキ情報</param>
    public DeckData deck_data { get; set; }

    /// <summary>
    /// エボリューション後デッキ情報
    /// </summary>
    /// <param>エボリューション後デッキ情報</param>
    public AfterDeckData after_deck_data { get; set; }
}
