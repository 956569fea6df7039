/*
 * Drives the stage select through host commands (send, scene, drag, click) and reads its state
 * back from UI labels, the panel's selected level and the controller's MusicSelectData. Enter logs
 * in and sends the main-bar and stage-list requests before loading the scene, while the long-list
 * test fills MusicStageListData itself before loading. The song list's clip offset, in steps of
 * about 63, decides the centred song. A long list wraps round and a short one stops at its ends.
 */
using System.Collections.Generic;
using System.Linq;
using api.response.data;
using UnityEngine;
using Xunit;

/// <summary>The stage select (ChooseStageScene) through the host, against the stand-in server.</summary>
public class MusicSelectTests : GameTest
{
	/// <summary>
	/// P is the prefix of every UI path; List is the scroll view whose UIPanel clip offset moves
	/// the songs.
	/// </summary>
	const string P = "UI Root/MusicSelectPanel/";
	const string List = P + "MusicBack/MusicList/MusicScrollView";

	/// <summary>
	/// Both requests go out before the scene loads, and the short wait lets the scene build its
	/// panel before any test reads it.
	/// </summary>
	void Enter()
	{
		Login();
		Run("send MainBarApiController");
		Run("send MusicStageListController");
		Run("scene ChooseStageScene");
		Run("wait 0.1");
	}

	static string Text(string path) { return GameObject.Find(P + path).GetComponent<UILabel>().text; }
	static UIButton Level(int i) { return GameObject.Find(P + "MusicBack/Level/LevelGrid/LevelButton (" + i + ")").GetComponent<UIButton>(); }
	/// <summary>
	/// Selected and Data both find the panel's object by P without its trailing slash, which
	/// GameObject.Find needs for the object itself.
	/// </summary>
	static int Selected { get { return GameObject.Find(P.TrimEnd('/')).GetComponent<MusicSelectPanel>().GetSelectLevel(); } }
	static MusicSelectData Data { get { return GameObject.Find(P.TrimEnd('/')).GetComponent<MusicSelectController>().GetData(); } }

	[Fact]
	public void ASongIsPickedByDraggingAndByTapping()
	{
		Enter();
		Assert.Equal("First Step", Text("MusicBack/NameLabel"));
		Assert.Equal("title_select", GameObject.Find("UI Root/MainBarPanel/SceneName").GetComponent<UISprite>().spriteName);
		Assert.Equal("消費体力 5", Text("MusicBack/Stamina/StaminaLabel"));

		// A -70 drag settles at a clip offset of exactly 63, one song's width. The list snaps, so
		// the second song is centred.
		Run("drag " + List + " -70 0");
		Assert.Equal("Second Wind", Text("MusicBack/NameLabel"));
		Assert.Equal(63f, GameObject.Find(List).GetComponent<UIPanel>().clipOffset.x);
		Assert.Equal("medal_clear_1", GameObject.Find(P + "MusicBack/Medal/Grid/Medal_Clear").GetComponent<UISprite>().spriteName);

		// Tapping a song's button selects it outright, putting stage 0 back in the centre.
		Run("click " + List + "/MusicGrid/music (000)");
		Assert.Equal("First Step", Text("MusicBack/NameLabel"));
		Assert.Equal(0, Data.selectStage);
	}

	[Fact]
	public void ModeAndLevelSwitch()
	{
		Enter();
		// Mode button 1 swaps in another mode's songs, and the stamina label changes layout and
		// gains an event item sprite. Mode button 0 brings the first list back.
		Run("click " + P + "ModeButtons/ModeGrid/ModeButton (1)");
		Assert.Equal("Event Night", Text("MusicBack/NameLabel"));
		Assert.Equal("消費　　 5　（所持 3）", Text("MusicBack/Stamina/StaminaLabel"));
		Assert.Equal("itemthum_1", GameObject.Find(P + "MusicBack/Stamina/StaminaLabel/EventItem").GetComponent<UISprite>().spriteName);
		Run("click " + P + "ModeButtons/ModeGrid/ModeButton (0)");
		Assert.Equal("First Step", Text("MusicBack/NameLabel"));

		// A -63 drag is exactly one song.
		Run("drag " + List + " -63 0");
		Assert.Equal(1, Selected);
		Assert.Equal("消費体力 8", Text("MusicBack/Stamina/StaminaLabel"));
		// Level buttons are numbered from 0, as Selected is, and the stamina cost follows the
		// chosen level.
		Run("click " + P + "MusicBack/Level/LevelGrid/LevelButton (2)");
		Assert.Equal(2, Selected);
		Assert.Equal("消費体力 10", Text("MusicBack/Stamina/StaminaLabel"));
		Assert.Equal(9, GameObject.Find(P + "MusicBack/Difficult/DifficultGrid").transform.childCount);
	}

	[Fact]
	public void ALockedLevelCantBePicked()
	{
		Enter();
		// On the second song, levels 0 and 3 are disabled and no fifth button exists. Clicking the
		// disabled button 3 leaves the selection at 1.
		Run("drag " + List + " -63 0");
		Assert.False(Level(0).isEnabled);
		Assert.False(Level(3).isEnabled);
		Assert.Null(GameObject.Find(P + "MusicBack/Level/LevelGrid/LevelButton (4)"));
		Run("click " + P + "MusicBack/Level/LevelGrid/LevelButton (3)");
		Assert.Equal(1, Selected);

		// A level chosen on one song that is locked on the next moves to its first open level.
		Run("click " + P + "MusicBack/Level/LevelGrid/LevelButton (2)");
		Run("click " + List + "/MusicGrid/music (000)");
		Assert.Equal(0, Selected);
		Assert.False(Level(2).isEnabled);
		Assert.Equal("消費体力 5", Text("MusicBack/Stamina/StaminaLabel"));
	}

	[Fact]
	public void TrainingToggledAndNextStartsTheStage()
	{
		Enter();
		Run("drag " + List + " -63 0");
		Run("click " + P + "MusicBack/Training/TrainingGrid/TrainingButton (1)");
		Assert.Equal("トレーニング", Text("MusicBack/Training/TrainingLabel"));
		Run("click " + P + "MusicBack/Training/TrainingGrid/TrainingButton (0)");
		Run("click " + P + "MusicBack/Training/TrainingGrid/TrainingButton (1)");
		// Next sends get_start_music and loads the rhythm scene; the check below reads the last
		// such request.
		Run("click " + P + "Buttons/NextButton");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "RhythmScene"));

		var start = server.Requests.Last(r => (string)r["path"] == "/api/get_start_music");
		Assert.Equal(new[] { 2, 21, 1, 2, 1 }, new[] { "music_id", "stage_id", "hard_flg", "character_id", "organization_no" }.Select(k => (int)start[k]));
		// The choice is also kept in MemoryDataManager as mode, stage, level and training. The
		// reload below must show that same choice again.
		SendMusicSelectToStageCheck back = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendMusicSelectToStageCheck>();
		Assert.Equal((0, 1, 1, true), (back.selectMode, back.selectStage, back.selectLevel, back.training));

		// Back at the stage select, the same song, level and training are shown.
		Run("scene ChooseStageScene");
		Run("wait 0.1");
		Assert.Equal("Second Wind", Text("MusicBack/NameLabel"));
		Assert.Equal(1, Selected);
		Assert.Equal("トレーニング", Text("MusicBack/Training/TrainingLabel"));
	}

	[Fact]
	public void ARefusedStageStartStopsTheLoadAndNextWorksAgain()
	{
		Enter();
		// With no energy, the start is refused with result 2. The long wait confirms no scene load
		// follows, and the error dialog stays up.
		server.State["user"]["energy"] = 0;
		Run("click " + P + "Buttons/NextButton");
		Run("wait 25");
		Assert.Equal("ChooseStageScene", Application.loadedLevelName);
		Assert.Equal("エラーが発生しました。(result=2)", Dialog.message.text);
		Run("click SystemManager/Dialog/BtnOk");
		// After OK and energy restored, Next must load the rhythm scene, so the refused try leaves
		// nothing blocked.
		server.State["user"]["energy"] = 40;
		Run("click " + P + "Buttons/NextButton");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "RhythmScene"));
	}

	/// <summary>Six songs of mode 0, each with one open level.</summary>
	static void SixSongs()
	{
		// Each song gets music id i + 1, name "Song i" and one stage at rank 1, so the list holds
		// six songs whose index matches the name.
		MusicStageListData list = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<MusicStageListData>();
		for (int i = 0; i < 6; i++)
		{
			list.musicList.Add(new MusicStageListMusic { music_id = i + 1, music_name = "Song " + i, stages = new List<MusicStageListStage> { new MusicStageListStage { music_stage_id = i + 1, stage_rank = 1 } } });
		}
	}

	[Fact]
	public void ALongListWrapsAndItsCentreLoopsRound()
	{
		SixSongs();
		Run("scene ChooseStageScene");
		Run("wait 0.1");
		MusicSelectController ctrl = GameObject.Find(P.TrimEnd('/')).GetComponent<MusicSelectController>();
		UIPanel panel = GameObject.Find(List).GetComponent<UIPanel>();

		// CalcStagePos: the clip offset over 63, rounded, looped over the six songs.
		foreach (var (x, song) in new[] { (125f, 2), (-63f, 5), (63f * 7, 1), (-63f * 13, 5) })
		{
			panel.clipOffset = new Vector2(x, 0);
			Assert.Equal(song, Data.selectStage);
			Assert.Equal("Song " + song, Text("MusicBack/NameLabel"));
		}

		// The wrap keeps every song within half the list's length of the centre.
		Run("drag " + List + " -400 0");
		float centre = panel.clipOffset.x;
		Assert.All(GameObject.Find(List + "/MusicGrid").GetComponentsInChildren<MusicButtonData>(), b => Assert.InRange(b.transform.localPosition.x - centre, -189f - 63, 189f));

		// Rebuilt far to the left after a mode change: whole loops of 6 * 62.99 move back.
		panel.transform.localPosition = new Vector3(-1500f, 0, 0);
		panel.clipOffset = new Vector2(1500f, 0);
		GameObject.Find(P.TrimEnd('/')).GetComponent<MusicSelectPanel>().CreateMusicSelect(0, 0, 0, true);
		Assert.Equal(-1500f + 6 * 62.99f * 4, panel.transform.localPosition.x, 2);
		Assert.Equal(1500f - 6 * 62.99f * 4, panel.clipOffset.x, 2);
	}

	[Fact]
	public void AShortListStopsAtItsEnds()
	{
		Enter();
		// The offsets -500 and 500 lie far past either end, and the selection stops at the first
		// and last songs, 0 and 1, instead of looping.
		GameObject.Find(List).GetComponent<UIPanel>().clipOffset = new Vector2(-500, 0);
		Assert.Equal(0, Data.selectStage);
		GameObject.Find(List).GetComponent<UIPanel>().clipOffset = new Vector2(500, 0);
		Assert.Equal(1, Data.selectStage);
	}
}
