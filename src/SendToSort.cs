/// <summary>
/// Handoff to the sort panel: whom to tell when a sort is chosen, and whether to offer the filter.
/// </summary>
public class SendToSort : IMemoryData
{
	public CardResetDelegate sortDelegate;
	public bool filterFlg;
}
