using api.response.data;
using api.response.data.common;

/// <summary>
/// 所持カード限界突破レスポンスボディパラメータ
/// </summary>
public class ResponseCardLimitBreakParams : ResponseBodyParams
{
    /// <summary>
    /// 限界突破結果情報
    /// </summary>
    /// <param>限界突破結果情報</param>
    public ResponseCardLimitBreakData cap_break_result { get; set; }
}
