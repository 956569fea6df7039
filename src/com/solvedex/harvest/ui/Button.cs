namespace com.solvedex.harvest.ui
{
	/// <summary>
	/// The game's button: an NGUI button that takes no click while it is disabled.
	/// </summary>
	public class Button : UIButton
	{
	}
}
