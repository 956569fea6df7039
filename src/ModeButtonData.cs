using UnityEngine;

/// <summary>
/// One mode button of the stage select; a mode without songs is greyed out and can't be chosen.
/// </summary>
public class ModeButtonData : MonoBehaviour
{
	private int modeNum;
	private MusicSelectController ctrl;

	public void SetModeNum(int modeNum, MusicSelectController ctrl)
	{
		this.modeNum = modeNum;
		this.ctrl = ctrl;
	}

	public int GetModeNum()
	{
		return modeNum;
	}

	public void SetUnlock(bool unlock)
	{
		GetComponent<UIButton>().isEnabled = unlock;
	}

	public void OnClickModeButton()
	{
		ctrl.SelectMode(modeNum, GetComponent<UIButton>());
	}
}
