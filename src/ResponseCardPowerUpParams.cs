using api.response.data;
using System.Collections.Generic;

/// <summary>
/// 所持カードレスポンスボディパラメータ
/// </summary>
public class ResponseCardPowerUpParams : ResponseBodyParams
{
    /// <summary>
    /// 所持カード詳細情報
    /// </summary>
    public CardPowerupData card_powerup_data { get; set; }

    /// <summary>
    /// キャラクター編成情報
    /// </summary>
    public List<CharacterOrganization> character_organization { get; set; }
}
