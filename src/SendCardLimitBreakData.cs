using api.response.data;

/// <summary>
/// 限界突破情報送信用メモリデータ
/// </summary>
public class SendCardLimitBreakData : IMemoryData
{
    /// <summary>
    /// 限界突破情報
    /// </summary>
    public ResponseCardLimitBreakData data { get; set; }
}
