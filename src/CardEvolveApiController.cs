/*
 * Runs the card evolution request and, on success, copies the evolution result's deck data,
 * after-evolution deck data and swapped-in characters into the ResponseCardEvolveData memory
 * entry. It then clears the EvolveToEvolveApiController hand-off entry and invokes that entry's
 * callback. Failures are only logged, so the callback never runs on error.
 */
using api;
using api.response;
using api.response.data;
using com.solvedex.harvest;
using UnityEngine;

// カード進化API通信コントローラ
public class CardEvolveApiController
{
    // デフォルトコンストラクタ
    public CardEvolveApiController()
    {
    }

    // カード進化
    public void Send()
    {
        CardEvolveApi cardEvolveApi = new CardEvolveApi();
        cardEvolveApi.Send<ResponseCardEvolveParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    // 成功時コールバック
    public void OnSucceed(ResponseParams<ResponseCardEvolveParams> responseParams)
    {
        var body = responseParams.body;

        ResponseCardEvolveData resultData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseCardEvolveData>();

        resultData.deck_data = body.evolution_result.deck_data;
        resultData.after_deck_data = body.evolution_result.after_deck_data;               // 進化結果デッキ情報
        resultData.insert_character = body.evolution_result.insert_character;             // 入れ替わったキャラクターデータ

        EvolveToEvolveApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<EvolveToEvolveApiController>();

        // The hand-off entry is fetched before Clear, and its callback runs last, after the result
        // data has already been written.
        SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<EvolveToEvolveApiController>();

        data.callback();
    }

    // APIのエラー発生時コールバック
    public void OnError(NetworkManager.ErrorCode returnCode, string error)
    {
        Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error));
    }

    #endregion
}
