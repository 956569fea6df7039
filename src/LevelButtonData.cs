using UnityEngine;

/// <summary>
/// One level button of the stage select. SetLock is given whether the level can be played, and
/// GetLockFlg answers the same: false means locked.
/// </summary>
public class LevelButtonData : MonoBehaviour
{
	private int levelNum;
	private MusicSelectController ctrl;
	private bool lockFlg;

	public void SetLevelNum(int levelNum, MusicSelectController ctrl)
	{
		this.levelNum = levelNum;
		this.ctrl = ctrl;
	}

	public int GetLevelNum()
	{
		return levelNum;
	}

	public void SetLock(bool unlock)
	{
		lockFlg = unlock;
	}

	public bool GetLockFlg()
	{
		return lockFlg;
	}

	public void OnClickLevelButton()
	{
		ctrl.SelectLevel(levelNum, GetComponent<UIButton>());
	}
}
