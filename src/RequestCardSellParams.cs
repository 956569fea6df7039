using System.Collections.Generic;

/// <summary>
/// 所持カード売却通信リクエストパラメータ
/// </summary>
public class RequestCardSellParams : BaseRequestParams
{
    //IDナンバー
    public List<int> card_sell_info;
}
