/// <summary>
/// キャラクターカード限界突破パラメータ
/// </summary>
public class RequestCardLimitBreakParams : BaseRequestParams
{
    /// <summary>
    /// カードシリアル番号
    /// </summary>
    public int card_id { get; set; }
}
