/*
 * Builds the evolution check request from the card_id held in the EvolveToEvolveCheckApiController
 * memory entry and posts it to the check path. That entry must still be set when Send runs,
 * because CardEvolveCheckApiController clears it only after a successful response.
 */
using System;

// カード進化確認API
public class CardEvolveCheckApi : IApi
{
    // APIパス
    private const string API = "/api/get_card_evolution";

    // デフォルトコンストラクタ
    public CardEvolveCheckApi()
    {
    }

    // カード進化確認リクエストを送信する
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        RequestCardEvolveCheckParams requestParams = new RequestCardEvolveCheckParams();
        EvolveToEvolveCheckApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<EvolveToEvolveCheckApiController>();
        requestParams.card_id = data.card_id;

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
