/*
 * Sends the evolution check and, on success, stores the before and after cards in
 * ResponseCardEvolveCheckData, then refreshes the user's cached asset entries for the evolved
 * card. Live2D, SD and thumbnail assets are each looked up in the response's asset list by the
 * after card's id, and each is replaced only when found. The EvolveToEvolveCheckApiController
 * entry, which supplied the request's card_id, is then cleared and its callback invoked. On error
 * that entry is left in place and only a log line is written.
 */
using api;
using api.response;
using api.response.data;
using com.solvedex.harvest;

// カード進化確認API通信コントローラ
public class CardEvolveCheckApiController
{
    // デフォルトコンストラクタ
    public CardEvolveCheckApiController()
    {
    }

    // カード進化確認
    public void Send()
    {
        CardEvolveCheckApi cardEvolveCheckApi = new CardEvolveCheckApi();
        cardEvolveCheckApi.Send<ResponseCardEvolveCheckParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    // 成功時コールバック
    public void OnSucceed(ResponseParams<ResponseCardEvolveCheckParams> responseParams)
    {
        var body = responseParams.body;

        ResponseCardEvolveCheckData resultData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseCardEvolveCheckData>();

        resultData.before_card = body.evolution_result.before_card;
        resultData.after_card = body.evolution_result.after_card;

        // All three lookups key on the after card's id, so an asset type missing from asset_data
        // leaves the old cached entry for that type untouched.
        AssetData cardAsset = CommonUtil.FindAssetData(body.asset_data, (int)AssetData.Type.CardLive2D, body.evolution_result.after_card.card_id);

        if (cardAsset != null)
        {
            SingletonMonoBehaviour<GameManager>.Instance.userData.ReplaceAssetData(cardAsset);
        }

        AssetData cardSDAsset = CommonUtil.FindAssetData(body.asset_data, (int)AssetData.Type.CardSD, body.evolution_result.after_card.card_id);

        if (cardSDAsset != null)
        {
            SingletonMonoBehaviour<GameManager>.Instance.userData.ReplaceAssetData(cardSDAsset);
        }


        AssetData cardThumbAsset = CommonUtil.FindAssetData(body.asset_data, (int)AssetData.Type.CardThumb, body.evolution_result.after_card.card_id);

        if (cardThumbAsset != null)
        {
            SingletonMonoBehaviour<GameManager>.Instance.userData.ReplaceAssetData(cardThumbAsset);
        }


        EvolveToEvolveCheckApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<EvolveToEvolveCheckApiController>();

        SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<EvolveToEvolveCheckApiController>();

        data.callback();
    }

    // APIのエラー発生時コールバック
    public void OnError(NetworkManager.ErrorCode returnCode, string error)
    {
        Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error));
    }

    #endregion
}
