/// <summary>
/// Drives the all-menu panel on its object.
/// </summary>
public class AllMenuController : CHTMonoBehaviour
{
	public AllMenuPanel Panel()
	{
		return GetComponent<AllMenuPanel>();
	}

	public bool IsOpenCardConnect()
	{
		return Panel().cardConnect.activeSelf;
	}
}
