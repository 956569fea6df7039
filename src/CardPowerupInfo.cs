/// <summary>
/// カードパワーアップ情報
/// </summary>
public class CardPowerupInfo
{
    // IDナンバー
    public int card_id { get; set; }

    // パワーアップ数
    public int card_powerup_flg { get; set; }
}
