using UnityEngine;

/// <summary>
/// One song button of the stage select; a tap centres the song and shows it.
/// </summary>
public class MusicButtonData : MonoBehaviour
{
	private int stageNum;
	private MusicSelectController ctrl;

	public void SetStageNum(int stageNum, int musicID, MusicSelectController ctrl, GameObject scrollView)
	{
		this.stageNum = stageNum;
		this.ctrl = ctrl;
	}

	public void OnClickMusicButton()
	{
		ctrl.SelectMusic(stageNum);
	}
}
