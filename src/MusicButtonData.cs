using UnityEngine;

/// <summary>
/// One song button of the stage select; a tap centres the song and shows it.
/// </summary>
public class MusicButtonData : MonoBehaviour
{
	private int stageNum;
	private int musicID;
	private MusicSelectController ctrl;
	private GameObject scrollView;

	public void SetStageNum(int stageNum, int musicID, MusicSelectController ctrl, GameObject scrollView)
	{
		this.stageNum = stageNum;
		this.musicID = musicID;
		this.ctrl = ctrl;
		this.scrollView = scrollView;
	}

	public void OnClickMusicButton()
	{
		ctrl.SelectMusic(stageNum);
	}
}
