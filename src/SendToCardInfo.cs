/// <summary>
/// Handoff to the card detail: the card, whom to tell of a lock change, and whom to tell on close.
/// </summary>
public class SendToCardInfo : IMemoryData
{
	public CardLockButtonDelegate cardLockButtonDelegate;
	public CardListParameter data;
	public CardResetDelegate cardInfoEndDelegate;
}
