/*
 * Sends the limit break request and, on success, stores the returned cap_break_result in the
 * SendCardLimitBreakData memory entry. It then clears the LimitBreakToLimitBreakApiController
 * entry and asks that entry's ctrl to open the card animation. On error only a log line is
 * written, so the hand-off entry stays set and no animation opens.
 */
using api;
using api.response;
using api.response.data;
using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// 所持カード限界突破APIコントローラ
/// </summary>
public class CardLimitBreakApiController
{
    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public CardLimitBreakApiController()
    {
    }

    /// <summary>
    /// キャラクターカードの限界突破を行う
    /// </summary>
    public void Send()
    {
        CardLimitBreakApi cardLimitBreakApi = new CardLimitBreakApi();
        cardLimitBreakApi.Send<ResponseCardLimitBreakParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    /// <summary>
    /// 成功時コールバック
    /// </summary>
    /// <param name="responseParams">レスポンスパラメータ</param>
    public void OnSucceed(ResponseParams<ResponseCardLimitBreakParams> responseParams)
    {
        var body = responseParams.body;

        SendCardLimitBreakData resultData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCardLimitBreakData>();
        resultData.data = body.cap_break_result;

        // The result is stored before the animation is opened, and the hand-off entry is read
        // before Clear so that its ctrl is still held locally.
        LimitBreakToLimitBreakApiController prevData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<LimitBreakToLimitBreakApiController>();

        SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<LimitBreakToLimitBreakApiController>();

        prevData.ctrl.OpenCardAnimation();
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
