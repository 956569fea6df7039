using UnityEngine;

/// <summary>
/// The event miracle view of the stage select: the seconds left and the count, shown only while
/// there is a miracle.
/// </summary>
public class EventMiracleController : MonoBehaviour
{
	private UILabel label;

	public void Init()
	{
		label = GetComponentInChildren<UILabel>(true);
		gameObject.SetActive(false);
	}

	public void SetEventMiracleView(int remainingTime, int num, bool show)
	{
		bool active = show && num > 0;
		if (active)
		{
			label.text = string.Format("ミラクル ×{0}　残り {1:D2}:{2:D2}:{3:D2}", num, remainingTime / 3600, remainingTime / 60 % 60, remainingTime % 60);
		}
		gameObject.SetActive(active);
	}
}
