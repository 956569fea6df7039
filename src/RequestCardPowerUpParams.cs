/// <summary>
/// カードパワーアップパラメータ
/// </summary>
public class RequestCardPowerUpParams : BaseRequestParams
{
    /// <summary>
    /// カードパワーアップ情報
    /// </summary>
    public CardPowerupInfo card_powerup_info;
}
