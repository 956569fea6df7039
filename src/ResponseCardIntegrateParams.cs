using api.response.data;

/// <summary>
/// カード統合レスポンスボディパラメータ
/// </summary>
public class ResponseCardIntegrateParams : ResponseBodyParams
{
    /// <summary>
    /// カード統合結果情報
    /// </summary>
    public ResCardIntegrateInfo card_integrate_info { get; set; }
}

// カード統合結果情報
public class ResCardIntegrateInfo
{
    /// <summary>
    /// アイテム情報
    /// </summary>
    public Item item { get; set; }

    /// <summary>
    /// メインカード情報
    /// </summary>
    public UserCard main_card { get; set; }

    /// <summary>
    /// サブカード情報
    /// </summary>
    public UserCard sub_card { get; set; }
}
