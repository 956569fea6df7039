/*
 * Posts a power-up request for one card, taking the card id and powerUpNum from the
 * PowerUpToPowerUpApiController memory entry. That entry is only read here, not cleared;
 * CardPowerUpApiController clears it only after a successful response.
 */
using System;

/// <summary>
/// カードパワーアップAPI
/// </summary>
public class CardPowerUpApi : IApi
{
    // APIパス
    private const string API = "/api/set_card_powerup";

    /// <summary>
    /// デフォルトコンストラクタ
    /// </summary>
    public CardPowerUpApi()
    {
    }

    /// <summary>
    /// パワーアップリクエストを送信する
    /// </summary>
    public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        RequestCardPowerUpParams requestParams = new RequestCardPowerUpParams();
        PowerUpToPowerUpApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<PowerUpToPowerUpApiController>();

        // card_powerup_info has no initializer, so it is created before its fields are filled;
        // powerUpNum is sent in the card_powerup_flg field.
        requestParams.card_powerup_info = new CardPowerupInfo();
        requestParams.card_powerup_info.card_id = data.cardID;
        requestParams.card_powerup_info.card_powerup_flg = data.powerUpNum;

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
