using UnityEngine;

/// <summary>
/// The counter of a timed event's seconds left. Nothing in this code starts it, so it never counts.
/// </summary>
public class RemainingTimeCounter : MonoBehaviour
{
	public bool GetCanCount()
	{
		return false;
	}

	public int GetRemainingTime()
	{
		return 0;
	}

	public void Pause()
	{
	}
}
