/// <summary>
/// The gesture of a chart note or of a player's input on a lane.
/// </summary>
public enum GestureEnum
{
	NONE,
	TAP,
	DOWN,
	UP,
	PUT_START,
	PUT,
	SWIPE_START,
	SWIPE,
	SWIPE_END
}
