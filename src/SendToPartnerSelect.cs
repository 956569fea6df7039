/// <summary>
/// Handoff to the partner select: whom to tell once the character is selected.
/// </summary>
public class SendToPartnerSelect : IMemoryData
{
	public Callback callback;
}
