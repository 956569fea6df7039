/// <summary>
/// The order of a sort.
/// </summary>
public enum SORT_TURN
{
	ASCENDING,
	DESCENDING
}
