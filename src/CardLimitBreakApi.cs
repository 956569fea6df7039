/*
 * Posts a limit break request for one card, whose id is read from the
 * LimitBreakToLimitBreakApiController memory entry. CardLimitBreakApiController clears that entry
 * only after a successful response, so it must be set before Send is called.
 */
using System;

/// <summary>
/// 所持カード限界突破API
/// </summary>
public class CardLimitBreakApi : IApi
{
    // APIパス
    private const string API = "/api/set_card_cap_break";

    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public CardLimitBreakApi()
    {
    }

    /// <summary>
    /// 限界突破リクエストを送信する
    /// </summary>
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        RequestCardLimitBreakParams requestParams = new RequestCardLimitBreakParams();
        LimitBreakToLimitBreakApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<LimitBreakToLimitBreakApiController>();
        requestParams.card_id = data.cardID;

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
