/*
 * Drives the stage flow through the real controllers and checks the requests and state on the
 * server, the saved MusicStart and StageEnd, and what the result screens show. Start logs in on
 * first use, then sends StageStartController with the given music and stage. Play builds on Start
 * by saving a ResultData under StageResult, then loading the result scene. StageContinue sends a
 * continue or retire through MemoryDataManager parameters. Most checks compare against values held
 * in the server's state.
 */
using System.IO;
using System.Linq;
using api.response.data;
using com.solvedex.harvest;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	static PersistentDataManager Saved { get { return SingletonMonoBehaviour<PersistentDataManager>.Instance; } }
	static Users User { get { return SingletonMonoBehaviour<GameManager>.Instance.userData.user; } }

	/// <summary>Logs in once, then starts the stage as the stage check screen would, until the copyright request is answered.</summary>
	MusicStart Start(int music, int stage)
	{
		if (server == null) Login();
		int sent = server.Requests.Count;
		Run("set StageCheckToStageStartController {\"musicID\":" + music + ",\"stageID\":" + stage + ",\"characterID\":2,\"organizationID\":1}");
		Run("send StageStartController");
		Assert.True(Engine.RunUntil(() => server.Requests.Skip(sent).Any(r => (string)r["path"] == "/api/set_music_copyright")));
		Engine.Frame();
		return Saved.Load<MusicStart>("MusicStart");
	}

	/// <summary>Plays the stage to this result, then loads the result scene as PhaseManager does.</summary>
	StageEnd Play(int music, int stage, int score, int fullCombo = 0)
	{
		MusicStart start = Start(music, stage);
		// missCount is 1 - fullCombo, so fullCombo = 1 gives zero misses, matching the later
		// MissLabel [0] check. stageRank is stage % 10, so stage 11 gives 1. playID ties the
		// result to the play just started.
		Saved.Save(new ResultData { musicID = music, stageID = stage, stageName = "Song " + music, stageRank = stage % 10, elegantCount = 4, goodCount = 2,
			badCount = 1, missCount = 1 - fullCombo, maxCombo = 5, fullComboFlag = fullCombo, partyScore = score, playID = start.play_id }, "StageResult");
		// The panel found before loading is kept, so the wait can tell a newly loaded result panel
		// from the one a previous Play left showing.
		GameObject shown = GameObject.Find("UI Root/StageResultSuccessPanel");
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.StageResultScene, new StageResultController().Send);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "StageResultScene" && GameObject.Find("UI Root/StageResultSuccessPanel") != shown));
		Engine.Frame();
		return Saved.Load<StageEnd>("StageEnd");
	}

	/// <summary>
	/// Fills StageContinueParams in MemoryDataManager, sends the request and waits until a callback
	/// writes its own name into heard[0]. heard is a one-element array so the lambdas can assign to
	/// it. The parameters must be gone from MemoryDataManager afterwards.
	/// </summary>
	static void StageContinue(int type, int playId, string[] heard)
	{
		StageContinueParams param = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageContinueParams>();
		param.continue_type = type;
		param.play_id = playId;
		param.callback = new StageContinueReceive.Callback(() => heard[0] = "callback");
		param.errorCallback = new StageContinueReceive.Callback(() => heard[0] = "errorCallback");
		new StageContinueAPIController().Send();
		Assert.True(Engine.RunUntil(() => heard[0] != null));
		Assert.False(SingletonMonoBehaviour<MemoryDataManager>.Instance.ContainsKey<StageContinueParams>());
	}

	[Fact]
	public void StageStartSavesTheStageDownloadsTheMusicAndLetsTheWaitingLoadGoOn()
	{
		Login();
		// training 1 is expected to go out as hard_flg 1, and guestID 7 as guest_id 7 on the
		// start-music request.
		Run("set StageCheckToStageStartController {\"musicID\":1,\"stageID\":11,\"guestID\":7,\"training\":1,\"characterID\":2,\"organizationID\":1}");
		string music = Path.Combine(Application.persistentDataPath, "music", "music_001.mp3");
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.ChooseStageScene, new StageStartController().Send);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ChooseStageScene"));
		Assert.True(File.Exists(music));
		JObject sent = server.Requests.First(r => (string)r["path"] == "/api/get_start_music");
		Assert.Equal(1, (int)sent["hard_flg"]);
		Assert.Equal(7, (int)sent["guest_id"]);
		Assert.Equal(1, (int)server.Requests.Last(r => (string)r["path"] == "/api/set_music_copyright")["music_id"]);
		MusicStart start = Saved.Load<MusicStart>("MusicStart");
		Assert.Equal("music_001.mp3", start.music_data.music_data.url);
		Assert.NotEmpty(start.asset_data);
		// Starting the stage lowers the server-side energy to 35, and the handoff parameters are
		// removed once they have been used.
		Assert.Equal(35, (int)server.State["user"]["energy"]);
		Assert.False(SingletonMonoBehaviour<MemoryDataManager>.Instance.ContainsKey<StageCheckToStageStartController>());
	}

	[Fact]
	public void ContinueAndRetireCallBackAndAFailedOneCallsTheErrorCallback()
	{
		int playId = Start(1, 11).play_id;
		var heard = new string[1];
		// Continue type 1 leaves the user with 4 paid and free points combined.
		StageContinue(1, playId, heard);
		Assert.Equal("callback", heard[0]);
		Assert.Equal(4, (int)server.State["user"]["point"] + (int)server.State["user"]["free_point"]);

		heard[0] = null;
		// Type 2 retires the play, so the server no longer lists it, and another type 1 continue
		// on that play ends in the error callback.
		StageContinue(2, playId, heard);
		Assert.Equal("callback", heard[0]);
		Assert.Null(server.State["plays"].FirstOrDefault(p => (int)p["play_id"] == playId));

		heard[0] = null;
		StageContinue(1, playId, heard);
		Assert.Equal("errorCallback", heard[0]);
	}

	[Fact]
	public void ResultWithAndWithoutLevelUpUpdatesTheUser()
	{
		// A score of 650 causes a level up to 6 with 20 exp, 240 to next level, energy cap 52 (+2)
		// and 5300 gold. That gold also reaches the saved UserData.
		StageEnd end = Play(1, 11, 650);
		Assert.Equal(1, end.user_data.level_up);
		Assert.Equal(2, end.user_data.additional_energy);
		Assert.Equal(52, User.max_energy);
		Assert.Equal(6, User.level);
		Assert.Equal(20, User.exp);
		Assert.Equal(240, User.next_exp);
		Assert.Equal(5300, User.gold);
		Assert.Equal(1, SingletonMonoBehaviour<GameManager>.Instance.userData.userItem.First(i => i.item_id == 3).num);
		Assert.Equal(5300, Saved.Load<UserData>("UserData").user.gold);
		Assert.True(end.unread_story != null && end.event_data.message == "");

		// Without a level up, this play adds 100 exp (20 to 120) and 300 gold (5300 to 5600), and
		// the level stays 6.
		end = Play(1, 11, 100);
		Assert.Equal(0, end.user_data.level_up);
		Assert.Equal(0, end.user_data.additional_energy);
		Assert.Equal(6, User.level);
		Assert.Equal(120, User.exp);
		Assert.Equal(5600, User.gold);
	}

	[Fact]
	public void ResultScreenShowsTheResultAndFillsTheHandoff()
	{
		Play(1, 11, 650, 1);
		string screen = Run("show UI Root/StageResultSuccessPanel");
		// Each candidate name is matched with a trailing newline, so only a name that ends a line
		// counts. A label like HighScoreLabel does not count as the HighScore badge. 650 with a
		// full combo on stage 11 should give exactly ARank, Easy, FullCombo and HighScore.
		Assert.Equal(new[] { "ARank", "StageDifficultyEasy", "FullCombo", "HighScore" },
			new[] { "DRank", "CRank", "BRank", "ARank", "SRank", "SSRank", "StageDifficultyEasy", "StageDifficultyNormal", "FullCombo", "HighScore" }.Where(n => screen.Contains(n + "\n")));
		foreach (string label in new[] { "StageNameLabel [Song 1]", "ElegantLabel [4]", "GoodLabel [2]", "BadLabel [1]", "MissLabel [0]", "ComboLabel [5]", "TotalScoreLabel [650]", "HighScoreLabel [650]" })
			Assert.Contains(label, screen);
		StageResultParams param = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageResultParams>();
		Assert.Equal(650, param.rhythmSceneData.partyScore);
		Assert.Equal(3, param.apiResponseData.user_rank);

		// A lower later score shows no full combo and no new high score badge, but the high score
		// label still reads the earlier 650.
		Play(1, 11, 300);
		screen = Run("show UI Root/StageResultSuccessPanel");
		Assert.DoesNotContain("FullCombo", screen);
		Assert.DoesNotContain("HighScore\n", screen);
		Assert.Contains("HighScoreLabel [650]", screen);
	}

	[Fact]
	public void TapsShowTheEventThenTheFeverThenItsDescriptionThenTheLevelUp()
	{
		// Music 2 on stage 21 saves two unread stories (201, 202), of which only 201 is new.
		StageEnd end = Play(2, 21, 200);
		Assert.Equal(new[] { 201, 202 }, Saved.Load<SaveUnreadStory>("UnreadStory").story_data.Select(s => s.story_id));
		Assert.Equal(201, end.new_story.Single().story_id);

		// Each tap or OK moves through the sequence: event message, fever panel, fever description
		// after 2.1 seconds, then the level-up panel. The level-up panel does not open before the
		// fever description is closed.
		Run("click UI Root/StageResultSuccessPanel");
		Assert.Contains("TAP_OTHER", AudioSource.played);
		Assert.Equal("Spring event!\nScores count double.", Dialog.message.text);
		Run("click UI Root/StageResultSuccessPanel");
		Run("click SystemManager/Dialog/BtnOk");
		Assert.Contains("FeverNameLabel [Miracle Time]", Run("show UI Root/StageResultSuccessPanel"));
		Assert.False(Dialog.gameObject.activeSelf);
		Run("wait 2.1");
		Assert.DoesNotContain("FeverPanel", Run("show UI Root"));
		Assert.Equal("Miracle Time has begun!\n30 minutes of double score.", Dialog.message.text);
		Assert.DoesNotContain("StageResultLevelUpPanel", Run("show UI Root"));
		Run("click SystemManager/Dialog/BtnOk");
		string levelUp = Run("show UI Root/StageResultLevelUpPanel");
		foreach (string line in new[] { "LevelUp\n", "LevelLabel [Lv6]", "EnergyLabel [スタミナ上限 52 (+2)]", "CharacterLabel [Akari Lv2→3]" })
			Assert.Contains(line, levelUp);
	}

	[Fact]
	public void AStagesDroppedCardsAreGivenAndListed()
	{
		// The dropped card must exist on the server as master card 3002 and later appear in the
		// card list by its thumbnail name.
		int card = Play(2, 21, 200).card_data.Single().card_id;
		Assert.Equal(3002, (int)server.State["cards"].Single(c => (int)c["card_id"] == card)["m_card_id"]);
		Run("scene CardScene");
		Assert.Equal(10, GameObject.Find("UI Root/CardList/ScrollBack/CardScroll/Grid").transform.childCount);
		Assert.True(Engine.RunUntil(() => Run("show UI Root/CardList").Contains("Card <cardthum180_" + card + ">")));
	}

	[Fact]
	public void WithoutAnEventATapOpensTheLevelUpAtOnce()
	{
		// With no event data, a single tap skips the dialog and the fever panel and goes straight
		// to the level-up panel.
		Play(1, 11, 100);
		Run("click UI Root/StageResultSuccessPanel");
		Assert.False(Dialog.gameObject.activeSelf);
		Assert.DoesNotContain("FeverPanel", Run("show UI Root"));
		Assert.Contains("LevelLabel [Lv6]", Run("show UI Root/StageResultLevelUpPanel"));
	}

	[Fact]
	public void ClearRankFollowsTheRankBorders()
	{
		Login();
		((JArray)server.State["stages"][0]["attainment"]).Add(JObject.Parse("{\"attainment_category_id\":1,\"attainment_rank\":5,\"attainment_num\":800,\"present_category_id\":1,\"item_id\":1,\"num\":1,\"item_name\":\"Stamina Drink\"}"));
		// Scores on each side of a border: 199 is D and 200 is C, 699 is A and 700 is S, and 800
		// is SS. Carriage returns are stripped before the header text is compared.
		foreach (var (score, rank) in new[] { (199, "DRank"), (200, "CRank"), (699, "ARank"), (700, "SRank"), (800, "SSRank") })
		{
			Play(1, 11, score);
			string header = Run("show UI Root/StageResultSuccessPanel/Back/StageClearHeader");
			Assert.Equal("StageClearHeader\n  " + rank + "\n", header.Replace("\r", ""));
		}
	}

	[Fact]
	public void MissingPartsOfTheResultGetDefaults()
	{
		StageEnd end = Play(1, 11, 100);
		// Parts of the result that are absent come back as empty strings, a null story list and an
		// empty new-story list. No UnreadStory.json is written.
		Assert.Equal("", end.event_data.fever.fever_name);
		Assert.Equal("", end.event_data.fever.fever_description);
		Assert.Equal("", end.trophy_message);
		Assert.Null(end.unread_story.story_data);
		Assert.Empty(end.new_story);
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "UnreadStory.json")));
	}
}
