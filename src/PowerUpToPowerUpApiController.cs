/// <summary>
/// The power-up screen's handoff to CardPowerUpApiController: the card, how many levels to raise
/// it, and the screen to show the result on.
/// </summary>
public class PowerUpToPowerUpApiController : IMemoryData
{
	public int cardID;

	public int powerUpNum;

	public PowerUpController ctrl;
}
