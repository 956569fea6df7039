using api.response.data;
using System.Collections.Generic;

/// <summary>
/// パワーアップしたカード情報保存メモリデータ
/// </summary>
public class SaveCardPowerUp : IMemoryData
{
    /// <summary>
    /// カードパワーアップ情報
    /// </summary>
    public CardPowerupData card_powerup_data { get; set; }

    /// <summary>
    /// キャラクター編成情報
    /// </summary>
    public List<CharacterOrganization> character_organization { get; set; }
}
