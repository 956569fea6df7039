using UnityEngine;

/// <summary>
/// The loading gauge over the screen while content downloads, and the tip shown with it.
/// </summary>
public class NowLoadingManager : MonoBehaviour
{
	public UILabel gauge;

	public DialogTips tips;

	/// <summary>Shows the gauge at value (0 to 1).</summary>
	public void SetValueNowLoadingGauge(float value)
	{
		gauge.text = Mathf.RoundToInt(value * 100f) + "%";
		gameObject.SetActive(true);
	}

	/// <summary>Hides the gauge and the tip with it.</summary>
	public void CloseNowLoadingGauge()
	{
		tips.Close();
		gameObject.SetActive(false);
	}
}
