/*
 * Posts the card-related info request with a bare BaseRequestParams, so no card-specific fields
 * are sent. The result arrives through the callbacks that CardPertinentInfoApiController passes
 * in.
 */
using System;

// カード関連情報API
public class CardPertinentInfoApi : IApi
{
    // APIパス
    private const string API = "/api/get_card_pertinent";

    // デフォルトコンストラクタ
    public CardPertinentInfoApi()
    {
    }

    // カード関連情報取得リクエストを送信する
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        BaseRequestParams requestParams = new BaseRequestParams();

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
