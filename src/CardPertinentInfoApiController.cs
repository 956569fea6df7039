/*
 * Fetches card-related master data and stores it persistently under the CardPertinent save key,
 * with the response's asset list attached. It then passes the Live2D asset bundle of every owned
 * card that has an entry in that list to AssetBundleManager.DownloadOnly. Success is reported to
 * BaseApiController through Succeed, which OnFinishedABDownload calls either as the download's
 * completion callback or at once when nothing needs downloading. The controller type is kept in a
 * field because that completion can run later, outside OnSucceed.
 */
using api;
using api.response;
using api.response.data;
using com.solvedex.harvest;
using System;
using System.Collections.Generic;
using UnityEngine;

// カード関連情報API通信コントローラ
public class CardPertinentInfoApiController : BaseApiController
{
    // 現在のコントローラータイプ
    Type type;

    // デフォルトコンストラクタ
    public CardPertinentInfoApiController()
    {
    }

    // カード関連情報取得
    public void Send()
    {
        CardPertinentInfoApi cardPertinentInfoApi = new CardPertinentInfoApi();
        cardPertinentInfoApi.Send<ResponseCardPertinentInfoParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    // 成功時コールバック
    public void OnSucceed(ResponseParams<ResponseCardPertinentInfoParams> responseParams)
    {
        var body = responseParams.body;

        CardPertinent cards = body.card_pertinent_info;
        // The asset list sits beside card_pertinent_info in the body, so it is copied in before
        // saving to keep both under one key.
        cards.asset_data = body.asset_data;

        // 前回取得したカードの成長や配合による情報を削除する
        SingletonMonoBehaviour<PersistentDataManager>.Instance.Delete(SaveKey.Id.CardPertinent.ToString());

        SingletonMonoBehaviour<PersistentDataManager>.Instance.Save(cards, SaveKey.Id.CardPertinent.ToString());

        type = this.GetType();

		List<AssetBundleData> list = new List<AssetBundleData>();
		foreach(var data in SingletonMonoBehaviour<GameManager>.Instance.userData.userCard)
		{
            // キャラクターTop1情報のアセット情報をデータから取りダウンロードリストに追加する
            AssetBundleData assetBundleData = new AssetBundleData();

            AssetData cardAsset = CommonUtil.FindAssetData(body.asset_data, (int)AssetData.Type.CardLive2D, data.card_id);

            if (cardAsset != null)
            {
                assetBundleData.url     = cardAsset.url;
                assetBundleData.version = cardAsset.version;
                list.Add(assetBundleData);
            }

            SingletonMonoBehaviour<GameManager>.Instance.userData.ReplaceAssetData(cardAsset);
        }

        // An empty list skips the download step but still reaches OnFinishedABDownload, so success
        // is reported either way.
        if(list.Count > 0)
        {
            SingletonMonoBehaviour<AssetBundleManager>.Instance.DownloadOnly(list, OnFinishedABDownload);
        }
        else
        {
            OnFinishedABDownload();
        }
    }

    public void OnFinishedABDownload()
    {
        Succeed(type);
    }

    // APIのエラー発生時コールバック
    public void OnError(NetworkManager.ErrorCode returnCode, string error)
    {
        Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error));
    }

    #endregion
}
