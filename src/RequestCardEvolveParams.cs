// カード進化通信リクエストパラメータ
public class RequestCardEvolveParams : BaseRequestParams
{
    // カードシリアル番号
    public int card_id { get; set; }
}
