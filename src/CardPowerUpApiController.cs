/*
 * Sends the power-up request and, on success, stores the powered-up card data and character
 * organization in the SaveCardPowerUp memory entry, then clears the PowerUpToPowerUpApiController
 * entry. If the user data already holds an SD asset entry for the powered-up card, that bundle is
 * handed to DownloadOnly with the ctrl's OpenCardAnimation as its completion callback. Otherwise
 * the animation opens at once. Errors only write a log line.
 */
using api;
using api.response;
using api.response.data;
using com.solvedex.harvest;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カードパワーアップAPIコントローラ
/// </summary>
public class CardPowerUpApiController
{
    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public CardPowerUpApiController()
    {
    }

    /// <summary>
    /// キャラクターカードをパワーアップさせる
    /// </summary>
    public void Send()
    {
        CardPowerUpApi cardPowerUpApi = new CardPowerUpApi();
        cardPowerUpApi.Send<ResponseCardPowerUpParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    /// <summary>
    /// 成功時コールバック
    /// </summary>
    /// <param name="responseParams">レスポンスパラメータ</param>
    public void OnSucceed(ResponseParams<ResponseCardPowerUpParams> responseParams)
    {
        var body = responseParams.body;

        SaveCardPowerUp resultData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SaveCardPowerUp>();
        resultData.card_powerup_data = body.card_powerup_data;
        resultData.character_organization = body.character_organization;

        PowerUpToPowerUpApiController prevData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<PowerUpToPowerUpApiController>();

        SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<PowerUpToPowerUpApiController>();

        // The SD asset is looked up in the user's cached asset data, not in the response, using
        // the card id that the server returned.
        AssetData cardSDAsset = SingletonMonoBehaviour<GameManager>.Instance.userData.FindAssetData((int)AssetData.Type.CardSD, body.card_powerup_data.card.card_id);

        if(cardSDAsset != null)
        {
            // キャラクターSD絵情報のアセット情報をデータから取り、ダウンロードする
            List<AssetBundleData> list = new List<AssetBundleData>();
            AssetBundleData assetBundleData = new AssetBundleData();

            assetBundleData.url     = cardSDAsset.url;
            assetBundleData.version = cardSDAsset.version;
            list.Add(assetBundleData);

            // The method group binds to the ctrl held by the local prevData, so the callback still
            // reaches it after the memory entry has been cleared.
            SingletonMonoBehaviour<AssetBundleManager>.Instance.DownloadOnly(list, prevData.ctrl.OpenCardAnimation);
        }
        else
        {
            prevData.ctrl.OpenCardAnimation();
        }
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
