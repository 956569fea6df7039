/*
 * Posts a card integration request naming a main card and a sub card, both read from the
 * CardIntegrateToCardIntegrateApiController memory entry. The entry is only read here, not
 * cleared, so it stays set after the request goes out.
 */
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
        // The request names the main card and the sub card that the player picked.
        RequestCardIntegrateParams requestParams = new RequestCardIntegrateParams();
        CardIntegrateToCardIntegrateApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardIntegrateToCardIntegrateApiController>();
        // card_integrate_info has no initializer, so it is created before its two ids are filled
        // in.
        requestParams.card_integrate_info = new CardIntegrateInfo();
        requestParams.card_integrate_info.main_card_id = data.mainCardID;
        requestParams.card_integrate_info.sub_card_id = data.subCardID;

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
