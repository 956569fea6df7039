/*
 * Tests the login bonus pages shown after login and the resource downloads that start when the
 * last page is tapped. server.Files records every fetched path. LoginAndSync returns only the
 * paths fetched during one login by skipping the count taken before it. The versions saved in
 * CostumeFileList decide what is fetched again, so a second login with unchanged server versions
 * fetches nothing. Other tests check the greeting that follows, failures, empty bonus days and
 * when the controller skips the pages.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.solvedex.harvest;
using UnityEngine;
using Xunit;

public class LoginBonusTests : GameTest
{
	const string Panel = "UI Root/LoginBonusPanel";

	static GameState State { get { return GameManager.Instance.state; } }

	static string Saved(string path) { return Path.Combine(Application.persistentDataPath, path); }

	/// <summary>Logs in and taps through the login bonus until the downloads end at Home; the files fetched meanwhile.</summary>
	List<string> LoginAndSync(int taps = 2)
	{
		// Zero when no server exists yet, because LoginThroughTheBonus starts one and its list
		// starts empty.
		int before = server == null ? 0 : server.Files.Count;
		LoginThroughTheBonus(taps);
		return server.Files.Skip(before).ToList();
	}

	/// <summary>
	/// Background and character_appear versions are stored under the controller's character id
	/// constants with cloth 0. Costumes use the real character and cloth ids.
	/// </summary>
	static int SavedVersion(int characterId, int clothId)
	{
		var list = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<CostumeFileList>("CostumeFileList");
		return CostumeFileListController.GetVersion(list, characterId, clothId);
	}

	[Fact]
	public void ADayWithTwoBonusesShowsTwoPagesThenDownloads()
	{
		Login();
		string page = Run("show " + Panel);
		// The two pages show day 3 first and then day 1. The costume list is requested only after
		// the last tap.
		Assert.Contains("Day [3日目]", page);
		Assert.Contains("Icon <itemthum_3>\n    Count [×2]", page.Replace("\r", ""));
		Run("click " + Panel + "/BtnNext");
		page = Run("show " + Panel);
		Assert.Contains("Day [1日目]", page);
		Assert.Contains("Icon <itemthum_2>\n    Count [×2]", page.Replace("\r", ""));
		Assert.DoesNotContain(server.Requests, r => (string)r["path"] == "/api/get_costume_all");
		Run("click " + Panel + "/BtnNext");
		Run("wait 0.1");
		Assert.Contains("NowLoading", Run("show SystemManager"));
		Assert.Contains(server.Requests, r => (string)r["path"] == "/api/get_costume_all");
	}

	[Fact]
	public void WithoutMultiplePagesOneTapEndsTheBonus()
	{
		server = StartServer();
		// With the multi-page flag off, one tap ends the bonus, and the panel still shows the
		// first page.
		server.State["startup_settings"]["m_multiLoginBunusPageActive"] = false;
		List<string> files = LoginAndSync(1);
		Assert.Contains("Day [3日目]", Run("show " + Panel));
		Assert.NotEmpty(files);
	}

	[Fact]
	public void FirstLoginDownloadsAllSecondNothingNewerVersionsAgain()
	{
		List<string> files = LoginAndSync();
		// The first login fetches these non-Live2D files in this order, plus twelve Live2D zips.
		// Every zip is deleted after it is unpacked.
		Assert.Equal(new[] { "/texture/firstcontact/firstcontact", "/bg/bg_3.zip", "/atlas/costume/costume_atlas_1", "/story_cv/story_cv_2.zip",
			"/characterlist/characterlist_1.zip", "/story_sound/story_sound_1.zip", "/character_appear/character_appear.zip" },
			files.Where(f => !f.StartsWith("/live2d/")));
		Assert.Equal(12, files.Count(f => f.StartsWith("/live2d/")));
		foreach (string f in new[] { "live2d/akari/akari_02_model.json", "live2d/anya/anya_01_model.json", "bg/bg_001.png", "story_cv/story_cv_001.mp3", "character_appear/character_appear_001.png" })
			Assert.True(File.Exists(Saved(f)), f);
		Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "*.zip", SearchOption.AllDirectories));
		Assert.Equal(3, SavedVersion(LoginBonusController.CHARACTERID_BG, 0));
		Assert.Equal(2, SavedVersion(2, 2));
		Assert.False(GameObject.Find("/SystemManager/NowLoading"));

		Assert.Empty(LoginAndSync());

		// Raising the versions of resources 2 and 4 and of costume 3 fetches exactly the new bg,
		// character_appear and akari_02 zips. A login after that fetches nothing again.
		Run("server resources[2].resource_version 4");
		Run("server resources[4].resource_version 2");
		Run("server mst_costume[3].version 3");
		Assert.Equal(new[] { "/bg/bg_4.zip", "/character_appear/character_appear_2.zip", "/live2d/akari_02.zip" }, LoginAndSync());
		Assert.Equal(2, SavedVersion(LoginBonusController.CHARACTERID_CHARACTERAPPEAR, 0));
		Assert.Empty(LoginAndSync());
	}

	[Fact]
	public void AfterTheBonusDownloadsTheMainCharacterGreetsAndReactsToATap()
	{
		server = StartServer();
		Run("server characters[1].costume_id 22");
		Login();
		LAppModelProxy proxy = GameObject.Find("Live2D_Canvas").GetComponent<LAppModelProxy>();
		// No model is loaded while the bonus panel is up.
		Assert.Null(proxy.GetModel());
		Run("click " + Panel + "/BtnNext");
		Run("click " + Panel + "/BtnNext");
		Assert.True(Engine.RunUntil(() => State.state == GameState.State.Home, 60f));
		// Cleared once Home is reached, so only the greeting that follows is recorded.
		live2d.MotionQueueManager.started.Clear();
		AudioSource.played.Clear();
		Engine.Wait(1.1f);
		Assert.DoesNotContain("LoginBonusPanel", Run("show UI Root"));
		Assert.Equal(new object[] { "akari", 2 }, new object[] { proxy.CharacterName, proxy.Costume });
		string login = "login_07"; // the seed's last login is years back
		// An idle motion plays first, then the login motion.
		Assert.Matches("^idle_0[034].mtn$", live2d.MotionQueueManager.started.First());
		Assert.Equal(login + ".mtn", live2d.MotionQueueManager.started.Last());
		Assert.Equal(new[] { login }, AudioSource.played);
		Assert.True(Engine.RunUntil(() => Run("show UI Root/CharacterMessageWindow").Contains("[Stand-in line: login "), 3f));
		Run("press Live2D_Canvas");
		Run("release Live2D_Canvas");
		Engine.Frame();
		Assert.StartsWith("tap_body_", live2d.MotionQueueManager.started.Last());
		Assert.StartsWith("tap_body_", AudioSource.played.Last());
		Assert.Empty(Engine.Exceptions);
		// Loading HomeScene again does not bring back the bonus panel.
		Run("scene HomeScene");
		Engine.Frame();
		Assert.DoesNotContain("LoginBonusPanel", Run("show UI Root"));
	}

	[Fact]
	public void EachLoginGreetsAfterDaysAwayWithSevenThenByTheTimeOfDay()
	{
		server = StartServer();
		// The last login is set three days back. The first login in the loop greets with 7, and
		// the next one greets by time period, padded by D2, for example period 3 gives login_03.
		Run("server user.last_login \"" + System.DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss") + "\"");
		foreach (int motion in new[] { 7, (int)DateTimeUtil.GetNowTimePeriodB() })
		{
			LoginThroughTheBonus();
			AudioSource.played.Clear();
			Engine.Wait(1.1f);
			Assert.Equal(new[] { "login_" + motion.ToString("D2") }, AudioSource.played);
		}
	}

	[Fact]
	public void ASecondLoginBringsItsHomeLinesAndTheNewMainCharacter()
	{
		// Home2D sets up HomeScene with sprite and texture characters in place of Live2D.
		Engine.SceneSetups["HomeScene"] = Host.Scenes.Home2D;
		LoginAndSync();
		Engine.Wait(0.5f);
		Assert.Contains("SpriteCharacter <home_msg_1>", Run("show SpriteCharacter"));
		Assert.Contains("TextureCharacter {home_msg_1}", Run("show TextureCharacter"));
		// Replaces the server's home lines and then selects character 3. The next login brings
		// home_msg_9 and makes ai the main character.
		Run("server home_messages [{\"message_id\":9,\"message\":\"See you.\",\"voice_file_name\":\"home_009.mp3\",\"assetbundle_name\":\"texture/home/home_msg\",\"asset_name\":\"home_msg_9\",\"version\":1}]");
		Run("set SendToDetail {\"characterID\":3}");
		Run("set SendToPartnerSelect {\"callback\":\"@selected\"}");
		Run("send CharacterSelectApiController");
		LoginAndSync();
		Engine.Wait(0.5f);
		Assert.Contains("SpriteCharacter <home_msg_9>", Run("show SpriteCharacter"));
		Assert.Contains("TextureCharacter {home_msg_9}", Run("show TextureCharacter"));
		Assert.Equal("ai", GameObject.Find("SpriteCharacter").GetComponent<LAppModelProxy>().CharacterName);
	}

	[Fact]
	public void AFailedDownloadShowsTheErrorAndReturnsToTheTitle()
	{
		Login();
		// Makes the download of bg_3.zip fail with status 500.
		Run("fail /bg/bg_3.zip 500 4");
		Run("click " + Panel + "/BtnNext");
		Run("click " + Panel + "/BtnNext");
		Assert.True(Engine.RunUntil(() => Dialog.gameObject.activeSelf));
		Assert.Equal("ファイルのダウンロードに失敗しました\nタイトルに戻ります", Dialog.message.text);
		Assert.False(GameObject.Find("InputBlockSheet"));
		// The failed background is not recorded, so its saved version stays 0. OK then returns to
		// the title and the Title state.
		Assert.Equal(0, SavedVersion(LoginBonusController.CHARACTERID_BG, 0));
		Run("click Dialog/BtnOk");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "TitleScene"));
		Assert.Equal(GameState.State.Title, State.state);
		Assert.False(GameObject.Find("/SystemManager/NowLoading"));
	}

	[Fact]
	public void NoBonusTodaySkipsThePagesAndDownloadsAtOnce()
	{
		server = StartServer();
		// An empty bonus list shows a fully black panel with no items. One tap leads to Home with
		// a single get_resource request.
		Run("server login_bonus []");
		Login();
		Assert.Equal(1f, GameObject.Find(Panel + "/SpriteBlack").GetComponent<UISprite>().alpha);
		Assert.DoesNotContain("Item (0)", Run("show " + Panel));
		Run("click " + Panel + "/BtnNext");
		Assert.True(Engine.RunUntil(() => State.state == GameState.State.Home, 60f));
		Assert.Single(server.Requests, r => (string)r["path"] == "/api/get_resource");
	}

	[Fact]
	public void SkipOnlyWhenThePageOrItsItemsAreMissing()
	{
		// A new controller with no data skips. After GetEmptyData it shows the page, and edits to
		// the returned list change the result, so the controller keeps that same list. A null
		// item, an empty item array, or an empty page array written into the private data field
		// each make it skip.
		var ctrl = new GameObject("LoginBonus").AddComponent<LoginBonusController>();
		var data = typeof(LoginBonusController).GetField("data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.True(ctrl.IsSkipLoginBonus());
		LoginBonusDataList list = ctrl.GetEmptyData();
		Assert.False(ctrl.IsSkipLoginBonus());
		list.loginBonus[0].bonusItem[0] = null;
		Assert.True(ctrl.IsSkipLoginBonus());
		list.loginBonus[0].bonusItem = new BonusItem[0];
		Assert.True(ctrl.IsSkipLoginBonus());
		list.loginBonus = new LoginBonusData[0];
		data.SetValue(ctrl, list);
		Assert.True(ctrl.IsSkipLoginBonus());
	}
}
