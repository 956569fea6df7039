using UnityEngine;

/// <summary>
/// The pause button of the play screen: a click raises StageData.GamePauseFlag for the phase machine.
/// </summary>
public class PauseButton : MonoBehaviour
{
	private void OnClick()
	{
		StageData.GamePauseFlag = true;
	}
}
