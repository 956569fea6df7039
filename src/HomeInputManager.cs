/// <summary>
/// Which home button group is open.
/// </summary>
public class HomeInputManager : SingletonMonoBehaviour<HomeInputManager>
{
	public enum Button
	{
		None,
		Menu,
		News
	}

	public Button currentOpeningBtn = Button.None;
}
