/// <summary>
/// A lane of the chart: the tap lanes A to C of the first, second and third rows, and the lanes D to F between them.
/// </summary>
public enum LineEnum
{
	NONE,
	FA,
	FB,
	FC,
	FD,
	FE,
	FF,
	SA,
	SB,
	SC,
	SD,
	SE,
	SF,
	TA,
	TB,
	TC,
	TD,
	TE
}
