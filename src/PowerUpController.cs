using UnityEngine;

/// <summary>
/// The power-up screen: shows the card the last power-up gave.
/// </summary>
public class PowerUpController : BasePanelController
{
	[SerializeField]
	private CardAnimation cardAnimation;

	/// <summary>Opens the result with the card stored in SaveCardPowerUp.</summary>
	public void OpenCardAnimation()
	{
		cardAnimation.Open(SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SaveCardPowerUp>().card_powerup_data.card);
	}
}
