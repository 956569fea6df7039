using UnityEngine;

/// <summary>
/// Calls longPressDelegate once when the object is held down for duration seconds.
/// </summary>
public class LongPressButton : MonoBehaviour
{
	public delegate void LongPressDelegate();

	public LongPressDelegate longPressDelegate;

	public float duration = 0.8f;

	private bool pressed;

	private float pressTime;

	private void OnPress(bool isPressed)
	{
		pressed = isPressed;
		pressTime = Time.unscaledTime;
	}

	private void Update()
	{
		if (pressed && Time.unscaledTime - pressTime >= duration)
		{
			pressed = false;
			if (longPressDelegate != null)
			{
				longPressDelegate();
			}
		}
	}
}
