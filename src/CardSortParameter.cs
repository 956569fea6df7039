/// <summary>
/// What a card list is sorted by.
/// </summary>
public enum CardSortParameter
{
	TAP,
	SWIPE,
	SUSPEND,
	HP,
	INTEGRATE,
	SKILLLEVEL,
	RARELITY,
	LEVEL
}
