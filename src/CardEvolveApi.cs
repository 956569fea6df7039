/*
 * Asks the server to evolve one card: Send reads the card id from the EvolveToEvolveApiController
 * handoff in MemoryDataManager and posts it to the evolution path, so the handoff must be filled
 * before Send is called.
 */
using System;

// カード進化API
public class CardEvolveApi : IApi
{
    // APIパス
    private const string API = "/api/set_card_evolution";

    // デフォルトコンストラクタ
    public CardEvolveApi()
    {
    }

    // カード進化リクエストを送信する
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        RequestCardEvolveParams requestParams = new RequestCardEvolveParams();
        EvolveToEvolveApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<EvolveToEvolveApiController>();
        requestParams.card_id = data.card_id;

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
