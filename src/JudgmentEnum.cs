/// <summary>
/// The judgment of one note, best first.
/// </summary>
public enum JudgmentEnum
{
	ELEGANT,
	GOOD,
	BAD,
	MISS
}
