// カード進化確認通信リクエストパラメータ
public class RequestCardEvolveCheckParams : BaseRequestParams
{
    // カードシリアル番号
    public int card_id { get; set; }
}
