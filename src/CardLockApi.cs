/*
 * Posts a lock or unlock request for a single card taken from the CardInfoToCardLockApiController
 * memory entry. The request list always holds exactly one CardLockInfo.
 */
using System;
using System.Collections.Generic;

// カードロック/ロック解除API
public class CardLockApi : IApi
{
    // APIパス
    private const string API = "/api/set_card_lock";

    // デフォルトコンストラクタ
    public CardLockApi()
    {
    }

    // カードロック/ロック解除リクエストを送信する
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        RequestCardLockParams requestParams = new RequestCardLockParams();
        requestParams.card_lock_info = new List<CardLockInfo>();

        CardLockInfo cardLockInfo = new CardLockInfo();
        CardInfoToCardLockApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardInfoToCardLockApiController>();
        cardLockInfo.card_id = data.id;
        // true is sent as 1 and false as 0; the same bool is later passed to SetCardLock on
        // success.
        cardLockInfo.lock_flg = data.value ? 1 : 0;
        requestParams.card_lock_info.Add(cardLockInfo);

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
