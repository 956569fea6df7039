using System;

// カード統合API
public class CardIntegrateApi : IApi
{
    // APIパス
    private const string API = "/api/set_card_integrate";

    // デフォルトコンストラクタ
    public CardIntegrateApi()
    {
    }

    // カード統合リクエストを送信する
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        // The request always names main card 116 and sub card 117, whatever the player picked.
        RequestCardIntegrateParams requestParams = new RequestCardIntegrateParams();
        requestParams.card_integrate_info = new CardIntegrateInfo();
        requestParams.card_integrate_info.main_card_id = 116;
        requestParams.card_integrate_info.sub_card_id = 117;

        // The request is sent to the card integrate path.
        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
