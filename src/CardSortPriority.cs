/// <summary>
/// Which card attribute a sort puts first; NONE keeps all cards in one group.
/// </summary>
public enum CardSortPriority
{
	NONE,
	TAP,
	SWIPE,
	SUSPEND
}
