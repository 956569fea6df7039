using UnityEngine;

/// <summary>
/// Counts down the seconds left of a timed event while it may count.
/// </summary>
public class RemainingTimeCounter : MonoBehaviour
{
	private bool canCount;
	private float remainingTime;

	private void Update()
	{
		if (canCount)
		{
			remainingTime = Mathf.Max(0f, remainingTime - Time.deltaTime);
		}
	}

	public bool GetCanCount()
	{
		return canCount;
	}

	public int GetRemainingTime()
	{
		return (int)remainingTime;
	}

	public void Pause()
	{
		canCount = false;
	}
}
