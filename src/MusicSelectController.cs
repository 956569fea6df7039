using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// The stage select: shows the songs of the chosen mode from the stage list in memory, follows the
/// centred song, the level and training choices, and Next starts the chosen stage.
/// </summary>
public class MusicSelectController : BasePanelController
{
	/// <summary>How far the list moved on its last move; the panel centres again after a near-still release.</summary>
	public float moveTouch;

	private MusicSelectPanel panel;
	private MusicSelectData data;
	private int sendLevel;
	private bool training;
	private float lastClipX;

	/// <summary>The stage select is the scene's screen: it opens when the scene starts.</summary>
	private void Start()
	{
		Open();
	}

	protected override void Init()
	{
		panel = GetComponent<MusicSelectPanel>();
		panel.Init(this);
		inited = true;
	}

	protected override void OpenPanel()
	{
		MemoryDataManager memory = SingletonMonoBehaviour<MemoryDataManager>.Instance;
		data = new MusicSelectData(memory.Data<MusicStageListData>());
		int level = 0;
		bool back = memory.ContainsKey<SendMusicSelectToStageCheck>();
		if (back)
		{
			SendMusicSelectToStageCheck send = memory.Data<SendMusicSelectToStageCheck>();
			data.selectMode = send.selectMode;
			data.selectStage = send.selectStage;
			level = send.selectLevel;
			training = send.training;
			// The list starts at the song chosen before, songs standing 63 apart.
			GetComponentInChildren<UIScrollView>().MoveRelative(new Vector3(-63f * data.selectStage, 0f, 0f));
		}
		panel.SetPanelData(data.selectMode, data.selectStage, level);
		panel.SetTraining(true);
		SetTraining(training);
	}

	public MusicSelectData GetData()
	{
		return data;
	}

	/// <summary>
	/// The song at the panel's centre: songs stand 63 apart, so the clip offset over 63, rounded,
	/// is its number; a wrapping list loops round, a short one stops at its ends.
	/// </summary>
	public void CalcStagePos(UIPanel scrollPanel)
	{
		moveTouch = scrollPanel.clipOffset.x - lastClipX;
		lastClipX = scrollPanel.clipOffset.x;
		int musicNum = data.mode[data.selectMode].musicNum;
		if (musicNum == 0)
		{
			return;
		}
		int pos = Mathf.RoundToInt(scrollPanel.clipOffset.x / 63f);
		if (musicNum >= MusicSelectPanel.music_wrap_num)
		{
			pos = (pos % musicNum + musicNum) % musicNum;
		}
		else
		{
			pos = Mathf.Clamp(pos, 0, musicNum - 1);
		}
		if (pos != data.selectStage)
		{
			data.selectStage = pos;
			SetInfo();
		}
	}

	/// <summary>The lowest level of the song that can be played.</summary>
	public int FindFirstStage(int mode, int stage)
	{
		MusicData music = data.mode[mode].musicDataList[stage];
		for (int i = 0; i < MusicSelectData.LEVEL_NUM; i++)
		{
			if (music.level[i] != null && music.level[i].unlock)
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>The level to play; with refresh its medals, difficulty and cost are shown at once.</summary>
	public void SetSendLevel(int level, bool refresh)
	{
		sendLevel = level;
		if (refresh)
		{
			SetLevelInfo();
		}
	}

	/// <summary>Shows the centred song: name, kind, which levels can be played, and the chosen level's info.</summary>
	public void SetInfo()
	{
		MusicData music = data.mode[data.selectMode].musicDataList[data.selectStage];
		panel.SetInfoName(music.name);
		panel.SetKind(music.kind, music.kindID);
		for (int i = 0; i < MusicSelectData.LEVEL_NUM; i++)
		{
			panel.SetLevelActive(i, music.level[i] != null && music.level[i].unlock);
		}
		SetLevelInfo();
		panel.CheckSelectLevel();
	}

	private void SetLevelInfo()
	{
		MusicLevelData level = data.mode[data.selectMode].musicDataList[data.selectStage].level[sendLevel] ?? new MusicLevelData();
		panel.SetMedal(level.scoreMedal, level.comboMedal, level.clearMedal);
		panel.SetDifficult(level.difficult);
		panel.SetInfoStamina(level.energy, level.eventItem);
	}

	public void SelectMusic(int stage)
	{
		panel.SetCenterMusic(stage);
	}

	public void SelectLevel(int level, UIButton button)
	{
		button.GetComponentInParent<RadioButtonParent>().SelectButton(button);
		SetSendLevel(level, true);
	}

	public void SelectMode(int mode, UIButton button)
	{
		button.GetComponentInParent<RadioButtonParent>().SelectButton(button);
		data.selectMode = mode;
		data.selectStage = 0;
		panel.CreateMusicSelect(mode, 0, FindFirstStage(mode, 0), true);
	}

	public void SetTraining(bool training)
	{
		this.training = training;
		panel.SetTrainingButton(training);
		panel.SetText(training ? "トレーニング" : "ノーマル");
	}

	/// <summary>
	/// Keeps the choice for the way back, hands the stage to the stage start, and loads the rhythm
	/// scene once the stage has started. The first member of deck 1 plays.
	/// </summary>
	public void OnClickNextButton()
	{
		MemoryDataManager memory = SingletonMonoBehaviour<MemoryDataManager>.Instance;
		MusicData music = data.mode[data.selectMode].musicDataList[data.selectStage];
		SendMusicSelectToStageCheck send = memory.Data<SendMusicSelectToStageCheck>();
		send.selectMode = data.selectMode;
		send.selectStage = data.selectStage;
		send.selectLevel = sendLevel;
		send.training = training;

		StageCheckToStageStartController start = memory.Data<StageCheckToStageStartController>();
		start.musicID = music.musicID;
		start.stageID = music.level[sendLevel].stageID;
		start.training = training ? 1 : 0;
		api.response.data.UserDeck leader = GameManager.Instance.userData.userDeck.Find(d => d.deck_no == "1" && d.position == "1");
		if (leader != null)
		{
			start.characterID = int.Parse(leader.character_id);
			start.organizationID = leader.organization_no;
		}
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.RhythmScene, new StageStartController().Send);
	}

	/// <summary>The rankings, medals, options and event screens are not in this code.</summary>
	public void OnClickRankingButton()
	{
		Log.Info("MusicSelectController OnClickRankingButton", Log.ERichTextColor.normal);
	}

	public void OnClickClosenessRankingButton()
	{
		Log.Info("MusicSelectController OnClickClosenessRankingButton", Log.ERichTextColor.normal);
	}

	public void OnClickMedalButton()
	{
		Log.Info("MusicSelectController OnClickMedalButton", Log.ERichTextColor.normal);
	}

	public void OnClickOptionButton()
	{
		Log.Info("MusicSelectController OnClickOptionButton", Log.ERichTextColor.normal);
	}

	public void OnClickBanner()
	{
		Log.Info("MusicSelectController OnClickBanner", Log.ERichTextColor.normal);
	}
}
