/*
 * Sends the sell request and, on success, stores the gold earned in SaveCardSellData and clears
 * the CardSellToCardSellApiController entry. It then drives the ctrl to refresh the sell result,
 * card count, page count and both option panels. Errors only write a log line, so the UI is not
 * refreshed.
 */
using api;
using api.response;
using api.response.data;
using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// 所持カード売却APIコントローラ
/// </summary>
public class CardSellApiController
{
    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public CardSellApiController()
    {
    }

    /// <summary>
    /// キャラクター情報をサーバに送る
    /// </summary>
    public void Send()
    {
        CardSellApi cardSellApi = new CardSellApi();
        cardSellApi.Send<ResponseCardSellParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    /// <summary>
    /// 成功時コールバック
    /// </summary>
    /// <param name="responseParams">レスポンスパラメータ</param>
    public void OnSucceed(ResponseParams<ResponseCardSellParams> responseParams)
    {

        var body = responseParams.body;

        SaveCardSellData resultData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SaveCardSellData>();
        // Earned gold is the sold count times the unit price from the body; for example, 3 cards
        // at 100 each give 300.
        resultData.getGold = body.card_sell_cnt * body.card_sell_price;

        CardSellToCardSellApiController prevData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSellToCardSellApiController>();

        SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<CardSellToCardSellApiController>();

        // The first argument is true only when result is 0; any other result passes false,
        // together with the gold value from the body.
        prevData.ctrl.UpdateSellCard( ( responseParams.body.result != 0 ) ? false : true, responseParams.body.gold );

        prevData.ctrl.UpdateCardCountText(body.card_sell_cnt);
        prevData.ctrl.CheckMaxPageNum(body.card_sell_cnt);
        prevData.ctrl.ClearTargetOptionUI();
        prevData.ctrl.ClearMaterialOptionUI();
    }

    /// <summary>
    /// APIのエラー発生時コールバック
    /// </summary>
    /// <param name="returnCode">HTTPステータスコード</param>
    /// <param name="error">エラー情報</param>
    public void OnError(NetworkManager.ErrorCode returnCode, string error)
    {
        Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error));
    }

    #endregion
}
