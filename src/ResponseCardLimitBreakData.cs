using api.response.data;
using api.response.data.common;

/// <summary>
/// 所持カードレスポンスデータ
/// </summary>
public class ResponseCardLimitBreakData : UserCard
{

}
