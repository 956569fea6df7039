/*
 * Posts a sell request listing every id in the CardSellToCardSellApiController entry's itemIDList,
 * copied in order into a fresh card_sell_info list. An empty itemIDList yields an empty list,
 * which is still sent.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 所持カード売却API
/// </summary>
public class CardSellApi : IApi
{
    // APIパス
    private const string API = "/api/set_card_sell";

    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public CardSellApi()
    {
    }

    /// <summary>
    /// 売却リクエストを送信する
    /// </summary>
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        RequestCardSellParams requestParams = new RequestCardSellParams();
        requestParams.card_sell_info = new List<int>();

        CardSellToCardSellApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSellToCardSellApiController>();

        // Ids are copied one by one into a new list, so later changes to itemIDList do not alter
        // the request.
        foreach (int itemId in data.itemIDList)
        {
            requestParams.card_sell_info.Add(itemId);
        }

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
