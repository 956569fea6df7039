using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The play scene's jobs through the host, against the stand-in server: stage 11 at 2 beats a
/// second, notes from beat 4 (TAP FA, TAP SB, DOWN/UP TC, PUT_START/PUT FB, a swipe SA-SB-SC, TAP TA).
/// </summary>
public class PlayTests : GameTest
{
	/// <summary>
	/// Looked up on each use, as the MusicManager belongs to the scene loaded for each stage.
	/// </summary>
	MusicManager Music { get { return GameObject.Find("MusicManager").GetComponent<MusicManager>(); } }

	/// <summary>Logs in (with downloads: through the login bonus's, which bring the voices), starts stage 11 with the character's first organization and plays until the song runs.</summary>
	void StartStage(int character = 2, bool downloads = false)
	{
		if (downloads) LoginThroughTheBonus(); else Login();
		LoadStage(character);
		Assert.True(Engine.RunUntil(() => Music.IsPlaying()));
	}

	/// <summary>Starts stage 11 with the character's first organization and loads the play scene.</summary>
	void LoadStage(int character)
	{
		int sent = server.Requests.Count(r => (string)r["path"] == "/api/set_music_copyright");
		Run("set StageCheckToStageStartController {\"musicID\":1,\"stageID\":11,\"characterID\":" + character + ",\"organizationID\":1}");
		Run("send StageStartController");
		Assert.True(Engine.RunUntil(() => server.Requests.Count(r => (string)r["path"] == "/api/set_music_copyright") > sent));
		Engine.Wait(0.2f);
		Run("scene RhythmScene");
	}

	/// <summary>Runs until the song is at the note's beat (the chart's beat plus the latency estimate).</summary>
	void At(float beat) { Assert.True(Engine.RunUntil(() => Music.BeatCountFromStart >= beat + 0.04f)); }

	void Swipe(string from, string to)
	{
		Run("press " + from + "TapArea");
		Run("release " + to + "TapArea");
	}

	void Pause()
	{
		Run("click Canvas/PauseButton");
		Run("wait 0.1");
	}

	/// <summary>
	/// Empty while the dialog is hidden, so a closed dialog can't match an old message.
	/// </summary>
	string DialogText { get { return Dialog.gameObject.activeInHierarchy ? Dialog.message.text : ""; } }

	JObject LastRequest(string path) { return server.Requests.Last(r => (string)r["path"] == path); }

	[Fact]
	public void AStagePlayedToItsEndReachesTheResult()
	{
		StartStage(downloads: true);
		// Five notes score ELEGANT at 100 each for 500, and two are missed. A max combo of 4
		// against 5 ELEGANT shows a miss fell between them.
		At(4); Run("press FATapArea");
		At(6); Run("press TCTapArea");
		At(7); Run("release TCTapArea");
		At(8.5f); Run("press FBTapArea");
		At(10); Swipe("SB", "SA");
		At(10.5f); Swipe("SA", "SB");
		At(11); Swipe("SB", "SC");
		Assert.True(Engine.RunUntil(() => GameObject.Find("TapHereText").GetComponent<UnityEngine.UI.Text>().text == "Tap Here!"));
		Assert.Contains("ResultAnimation [CLEAR]", Run("show ImageHierarchy"));
		Assert.True(Engine.RunUntil(() => AudioSource.played.Contains("msg_02_l_025"), 2f));
		Run("tap");
		Assert.Contains("スコアを伸ばすには", DialogText);
		Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "StageResultScene"));
		ResultData result = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<ResultData>("StageResult");
		Assert.Equal(new[] { 5, 0, 0, 2, 4, 0, 500, 11 }, new[] { result.elegantCount, result.goodCount, result.badCount, result.missCount, result.maxCombo, result.fullComboFlag, result.partyScore, result.stageID });
		Assert.Equal(new object[] { "First Step", "EASY", 2 }, new object[] { result.stageName, result.degreeOfDifficulty, result.character_id });
		Assert.Equal(500, (int)LastRequest("/api/set_end_music")["score"]);
		// No MusicStart.json may remain in persistent data once the end request has been sent.
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "MusicStart.json")));
	}

	[Fact]
	public void AMusicFileThatFailsToLoadIsShownAndGoesBackToTheTitle()
	{
		Login();
		LoadStage(2);
		// Deleting the song file after the scene load begins makes its load fail: the dialog
		// appears, the song never plays, and OK returns to the title.
		File.Delete(Path.Combine(Application.persistentDataPath, "music", "music_001.mp3"));
		Assert.True(Engine.RunUntil(() => DialogText.Contains("楽曲の読み込みに失敗しました")));
		Assert.False(Music.IsPlaying());
		Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "TitleScene"));
	}

	[Fact]
	public void AutoModeScoresEveryNoteElegant()
	{
		StartStage();
		Pause();
		// Auto mode plays all seven notes ELEGANT, for combo 7, score 700 and a full combo, and
		// the end request carries perfect_flg 1.
		Run("click Canvas/PauseDialog(Clone)/BtnAuto");
		Assert.Contains("AUTO ON", Run("show Canvas/PauseDialog(Clone)"));
		Run("click Canvas/PauseDialog(Clone)/BtnResume");
		Assert.True(Engine.RunUntil(() => Music.IsFinished()));
		Assert.Equal(new[] { 7, 7, 700 }, new[] { StageData.ElegantCount, StageData.MaxCombo, StageData.PartyScore });
		Assert.True(Engine.RunUntil(() => Run("show ImageHierarchy").Contains("[FULL COMBO]")));
		Run("tap");
		Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "StageResultScene"));
		Assert.Equal(1, (int)LastRequest("/api/set_end_music")["perfect_flg"]);
	}

	[Fact]
	public void TheTitleAndTheResultNameEachRankAsTheStageSelectDoes()
	{
		Login();
		GameObject select = Resources.Load<GameObject>("Prefabs/Stage/MusicSelect/MusicSelectPanel");
		// For each rank, the level name comes from the stage-select prefab's button at rank - 1;
		// rank 3, for example, reads LevelButton (2). The opening title must start with that name,
		// and the saved result's difficulty must equal it.
		for (int rank = 1; rank <= 5; rank++)
		{
			string name = select.transform.Find("MusicBack/Level/LevelGrid/LevelButton (" + (rank - 1) + ")/Label").GetComponent<UILabel>().text;
			Run("server stages[0].stage_rank " + rank);
			LoadStage(2);
			Assert.True(Engine.RunUntil(() => GameObject.Find("Canvas/OpeningTitle").GetComponent<UnityEngine.UI.Text>().text.StartsWith(name + " First Step")));
			Assert.True(Engine.RunUntil(() => Music.IsPlaying()));
			Pause();
			Run("click Canvas/PauseDialog(Clone)/BtnAuto");
			Run("click Canvas/PauseDialog(Clone)/BtnResume");
			Assert.True(Engine.RunUntil(() => Run("show Canvas").Contains("TapHereText [Tap Here!]")));
			Run("tap");
			Run("click SystemManager/Dialog/BtnOk");
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "StageResultScene"));
			Assert.Equal(name, SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<ResultData>("StageResult").degreeOfDifficulty);
		}
	}

	[Fact]
	public void PauseStopsTheSongAndResumeGoesOn()
	{
		StartStage();
		Pause();
		// While paused, timeScale is 0 and the beat count holds for a full second. After resume,
		// 0.5 s at two beats a second is one beat, so the count must pass beat + 0.9.
		Run("wait 1");
		float beat = Music.BeatCountFromStart;
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("再開", Run("show Canvas/PauseDialog(Clone)"));
		Run("wait 1");
		Assert.Equal(beat, Music.BeatCountFromStart);
		Run("click Canvas/PauseDialog(Clone)/BtnResume");
		Run("wait 0.5");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Music.BeatCountFromStart > beat + 0.9f);
		Assert.Null(GameObject.Find("Canvas/PauseDialog(Clone)"));
	}

	[Fact]
	public void PauseAndRetireLosesAndGoesBackToStageSelect()
	{
		StartStage();
		Pause();
		Run("click Canvas/PauseDialog(Clone)/BtnRetire");
		Assert.Contains("本当によろしいですか", DialogText);
		// No goes back to the pause dialog, so Retire must be clicked again before Yes.
		Run("click SystemManager/Dialog/BtnNo"); // back to the pause dialog
		Run("click Canvas/PauseDialog(Clone)/BtnRetire");
		Run("click SystemManager/Dialog/BtnYes");
		Assert.True(Engine.RunUntil(() => Run("show ImageHierarchy").Contains("ResultAnimation [FAILED]")));
		// The retire sends continue_type 2, shows FAILED, and hides the combo; its tap leads back
		// to stage select with the stage list in memory again.
		Assert.Equal(2, (int)LastRequest("/api/set_stage_continue")["continue_type"]);
		Assert.Null(GameObject.Find("ComboNumberBase"));
		Run("wait 0.1");
		Assert.Contains("TapHereText [Tap Here!]", Run("show Canvas"));
		Run("tap");
		Assert.Contains("クリア出来ない時は", DialogText);
		Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ChooseStageScene"));
		Assert.NotEmpty(SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<MusicStageListData>().musicList);
	}

	/// <summary>Lets the notes pass unplayed until HP runs out (a fifth of it a miss).</summary>
	void EmptyHP()
	{
		// Unplayed notes drain HP until the game stops time and shows the HP-empty dialog.
		Assert.True(Engine.RunUntil(() => DialogText.StartsWith("HPが0になりました")));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void HPEmptyContinuesForStones()
	{
		StartStage();
		EmptyHP();
		Assert.Contains("(5個所持)", DialogText);
		// Yes spends a stone and resumes at full HP with time running: the client's total falls
		// from 5 to 4, and the server's free_point is 1.
		Run("click SystemManager/Dialog/BtnYes");
		Assert.True(Engine.RunUntil(() => Music.IsPlaying()));
		Assert.Equal(4, SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData.user.GetAllPoint());
		Assert.Equal(1, (int)server.State["user"]["free_point"]);
		Assert.Equal(StageData.MaxHP, StageData.HP);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HPEmptyWithoutStonesShowsTheShortageAndTheEmptyShop()
	{
		// The server starts first so its user can be left with no stones before the login.
		StartServer();
		server.State["user"]["point"] = 0;
		server.State["user"]["free_point"] = 0;
		StartStage();
		EmptyHP();
		// Traced: Yes on the HP dialog shows the shortage; Yes there opens the empty shop, and No
		// goes back to the shortage. Yes on the shortage and then Yes on the shop return to the HP
		// dialog, now showing 0 held. No there asks to confirm the retire, and no continue request
		// is ever sent.
		Run("click SystemManager/Dialog/BtnYes");
		Assert.Contains("不足しています", DialogText);
		Run("click SystemManager/Dialog/BtnYes");
		Assert.Contains("購入できる商品がありません", DialogText);
		Run("click SystemManager/Dialog/BtnNo");
		Assert.Contains("不足しています", DialogText);
		Run("click SystemManager/Dialog/BtnYes");
		Run("click SystemManager/Dialog/BtnYes");
		Assert.Contains("(0個所持)", DialogText);
		Assert.DoesNotContain(server.Requests, r => (string)r["path"] == "/api/set_stage_continue");
		Run("click SystemManager/Dialog/BtnNo");
		Assert.Contains("本当によろしいですか", DialogText);
	}

	[Fact]
	public void ARefusedContinueOrRetireBringsItsDialogBack()
	{
		StartStage();
		EmptyHP();
		// The stones are zeroed only after the client has shown five, so it still tries the
		// continue and gets result 2; OK brings the HP dialog back. An empty plays list then makes
		// the retire fail with result 1, and OK brings its confirmation back.
		server.State["user"]["point"] = 0;
		server.State["user"]["free_point"] = 0;
		Run("click SystemManager/Dialog/BtnYes");
		Assert.True(Engine.RunUntil(() => DialogText == "エラーが発生しました。(result=2)"));
		Run("click SystemManager/Dialog/BtnOk");
		Assert.StartsWith("HPが0になりました", DialogText);
		Run("click SystemManager/Dialog/BtnNo");
		server.State["plays"] = new JArray();
		Run("click SystemManager/Dialog/BtnYes");
		Assert.True(Engine.RunUntil(() => DialogText == "エラーが発生しました。(result=1)"));
		Run("click SystemManager/Dialog/BtnOk");
		Assert.Contains("本当によろしいですか", DialogText);
	}

	[Fact]
	public void ASkillFiresShowsInTheScoreAndReverts()
	{
		// Traced: the first three notes make 300, and the TC down fires Tap Up. The TC up then
		// scores 110 with the 0.1 bonus, 410 in all, and 3 s later the bonus is 0.
		StartStage(1); // Tap Up (every 3 notes, +10% for 3 s) at slots 1 and 3
		At(4); Run("press FATapArea");
		At(5); Run("press SBTapArea");
		At(6); Run("press TCTapArea");
		Assert.Equal(0.1f, StageData.BonusParameter, 3);
		At(7); Run("release TCTapArea");
		Assert.Equal(410, StageData.PartyScore);
		Run("wait 3");
		Assert.Equal(0f, StageData.BonusParameter);
	}

	[Fact]
	public void TheTutorialStagePractisesRetiresUnfrozenAndEndsTheTutorial()
	{
		Login();
		// At the StageList tutorial step the stage plays as practice: five intro pages come before
		// the song, and retiring asks a different question.
		SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.UpdateTutorialStep(GameState.TutorialStep.StageList);
		Run("set StageCheckToStageStartController {\"musicID\":1,\"stageID\":11,\"characterID\":2,\"organizationID\":1}");
		Run("send StageStartController");
		Assert.True(Engine.RunUntil(() => server.Requests.Any(r => (string)r["path"] == "/api/set_music_copyright")));
		Run("scene RhythmScene");
		Assert.True(Engine.RunUntil(() => DialogText.StartsWith("ステージ練習 (1/5)")));
		for (int page = 0; page < 5; page++) Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Music.IsPlaying()));
		Pause();
		Run("click Canvas/PauseDialog(Clone)/BtnRetire");
		Assert.Equal("練習ステージを終了しますか？", DialogText);
		Run("click SystemManager/Dialog/BtnYes");
		// Confirming leaves time running at 1. The tap then leads home, the last tutorial request
		// carries step 100, and the tutorial counts as finished.
		Assert.Equal(1f, Time.timeScale);
		Run("wait 0.1");
		Run("tap");
		Run("click SystemManager/Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "HomeScene"));
		Assert.Equal(100, (int)LastRequest("/api/tutorial_manager")["tutorial_step"]);
		Assert.True(SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.isTutorialFinished());
	}
}
