/// <summary>
/// The sound effects of the rhythm scene.
/// </summary>
public enum SEManageID
{
	PAUSE,
	UN_PAUSE,
	TAP,
	TAP_MISS,
	SUSPEND,
	SUSPEND_MISS,
	SUSPEND_LOOP_START,
	SUSPEND_LOOP_END,
	PUT_SET,
	SWIPE_START,
	SWIPE,
	SWIPE_END
}
