// カード統合通信リクエストパラメータ
public class RequestCardIntegrateParams : BaseRequestParams
{
    // カード統合情報
    public CardIntegrateInfo card_integrate_info { get; set; }
}
