/*
 * Covers the character, ranking, home menu and costume API controllers against the test server
 * after Login. Calls start in three ways: the set and send commands, new controller instances sent
 * directly, and LoadsAfter, which passes a controller's Send to SceneManager.Load and takes the
 * title loading as its success. Results are read from MemoryDataManager, from
 * PersistentDataManager saves under fixed keys, from the user's data, and from server.State and
 * server.Requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.solvedex.harvest;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : GameTest
{
	static MemoryDataManager Memory { get { return SingletonMonoBehaviour<MemoryDataManager>.Instance; } }
	static UserData User { get { return GameManager.Instance.userData; } }
	static PersistentDataManager Saved { get { return SingletonMonoBehaviour<PersistentDataManager>.Instance; } }
	/// <summary>
	/// The body of the last request the server recorded; its path key names the endpoint.
	/// </summary>
	JObject Last { get { return server.Requests[server.Requests.Count - 1]; } }
	JObject ServerCharacter(int id) { return server.State["characters"].OfType<JObject>().First(c => (int)c["character_id"] == id); }

	/// <summary>Loads the title through the game's SceneManager after sending; true when it loads well before the wait for the APIs runs out.</summary>
	static bool LoadsAfter(Action send)
	{
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.TitleScene, new List<Action> { send });
		return Engine.RunUntil(() => Application.loadedLevelName == "TitleScene", 2f);
	}

	int SetCards(int character, params int[] cards)
	{
		int ended = 0;
		// For SetCards(2, 104, 103, 106) this sets
		// {"characterID":2,"deckID":1,"list":[{"id":104},{"id":103},{"id":106}]}.
		Run("set CardSetToCharacterCardSettingUpdateApiController {\"characterID\":" + character + ",\"deckID\":1,\"list\":[" + string.Join(",", cards.Select(c => "{\"id\":" + c + "}")) + "]}");
		// The delegate is hung on the handoff after set has filled it and counts calls; the tests
		// expect exactly one by the time send returns.
		Memory.Data<CardSetToCharacterCardSettingUpdateApiController>().cardSetEndDelegate = () => ended++;
		Run("send CharacterCardSettingUpdateApiController");
		return ended;
	}

	[Fact]
	public void CardSettingSavesTheOrganizationOnTheServer()
	{
		Login();
		Assert.Equal(1, SetCards(2, 104, 103, 106));
		Assert.Equal("/api/character/setcard", (string)Last["path"]);
		JObject organization = server.State["organizations"].OfType<JObject>().First(o => (int)o["character_id"] == 2);
		Assert.Equal(new[] { 104, 103, 106 }, organization["set_card"].Select(s => (int)s["card_id"]));
		// Positions are numbered from 1 in the order the ids were given.
		Assert.Equal(new[] { 1, 2, 3 }, organization["set_card"].Select(s => (int)s["position_number"]));
		Assert.False(Memory.ContainsKey<CardSetToCharacterCardSettingUpdateApiController>());
		Assert.True(GameManager.Instance.isTutorialFinished());
	}

	[Fact]
	public void CardSettingInTheTutorialGoesToTheTutorialManagerAndOnToTheStageList()
	{
		// StartServer hands back the server before login, so the user logs in at tutorial step 0.
		StartServer().State["user"]["tutorial_step"] = 0;
		Login();
		Assert.False(GameManager.Instance.isTutorialFinished());
		Assert.Equal(1, SetCards(1, 101));
		// While the tutorial is unfinished the setting goes to the tutorial manager endpoint, yet
		// the server still stores the organization and the tutorial moves on to the stage list.
		Assert.Equal("/api/tutorial_manager", (string)Last["path"]);
		Assert.Equal(0, (int)Last["tutorial_step"]);
		Assert.Equal(GameState.TutorialStep.StageList, GameManager.Instance.state.tutorialStep);
		JObject organization = server.State["organizations"].OfType<JObject>().First(o => (int)o["character_id"] == 1);
		Assert.Equal(101, (int)organization["set_card"].Single()["card_id"]);
	}

	[Fact]
	public void DetailFillsItsSaveAndTheUsersOrganizations()
	{
		Login();
		// Emptied first, so the single organization afterwards can only come from the detail call.
		User.characterOrganization.Clear();
		int called = 0;
		Run("set SendToDetail {\"characterID\":1}");
		Memory.Data<SaveCharacterDetailParams>().callback = () => called++;
		Run("send CharacterDetailApiController");
		SaveCharacterDetailParams save = Memory.Data<SaveCharacterDetailParams>();
		Assert.Equal(1, called);
		Assert.Equal("Mai", save.closeness_character.character_name);
		Assert.Equal(10, save.closeness_character.closeness_tension);
		Assert.Equal(2, save.main_character.character_id);
		Assert.Equal(3, save.asset.Count(a => a.type == 1));
		// Same instance, not an equal copy: the save and the user's list share the object.
		Assert.Same(save.character_organization.Single(), User.characterOrganization.Single());
	}

	[Fact]
	public void DetailOfACharacterNotHeldIsRefusedWithADialog()
	{
		Login();
		int called = 0;
		// Character 7 is not held, so the callback must not run and the save stays empty.
		Run("set SendToDetail {\"characterID\":7}");
		Memory.Data<SaveCharacterDetailParams>().callback = () => called++;
		Run("send CharacterDetailApiController");
		Assert.Equal(0, called);
		Assert.Null(Memory.Data<SaveCharacterDetailParams>().closeness_character);
		Assert.Contains("result=1", Dialog.message.text);
		// The controller's own dialog, which the network layer's dialog covered, is back.
		Run("click SystemManager/Dialog/BtnOk");
		// Then the controller's own message; a second OK closes the dialog.
		Assert.Equal("キャラクタ詳細の取得に失敗しました。", Dialog.message.text);
		Run("click SystemManager/Dialog/BtnOk");
		Assert.False(Dialog.gameObject.activeSelf);
	}

	[Fact]
	public void ListIsSavedAndReportsSuccess()
	{
		Login();
		// Set on the server before loading, so the is_main flag can only come from the list
		// response.
		server.State["user"]["main_character_id"] = 3;
		Assert.True(LoadsAfter(new CharacterListApiController().Send));
		List<CharacterList> list = Saved.Load<SaveCharacterList>("SaveCharacterList").character;
		Assert.Equal(new[] { "Mai", "Akari", "Sora" }, list.Select(c => c.character_name));
		Assert.Equal(3, list.Single(c => c.is_main).character_id);
	}

	[Fact]
	public void SelectMakesTheCharacterTheServersMain()
	{
		Login();
		int called = 0;
		Run("set SendToDetail {\"characterID\":3}");
		// The select reads the character from the SendToDetail handoff but calls back through
		// SendToPartnerSelect.
		Memory.Data<SendToPartnerSelect>().callback = () => called++;
		Run("send CharacterSelectApiController");
		Assert.Equal(1, called);
		Assert.Equal(3, (int)server.State["user"]["main_character_id"]);
	}

	[Fact]
	public void RankingWithACallbackIsSavedAndClearsTheHandoff()
	{
		Login();
		int called = 0;
		// rankingID goes out as the request's times field.
		Run("set SendClosenessRankingToClosenessRankingApiController {\"rankingID\":2}");
		Memory.Data<SendClosenessRankingToClosenessRankingApiController>().callback = () => called++;
		Run("send ClosenessRankingApiController");
		Assert.Equal(2, (int)Last["times"]);
		Assert.Equal(1, called);
		Assert.False(Memory.ContainsKey<SendClosenessRankingToClosenessRankingApiController>());
		SaveClosenessRankingParam save = Saved.Load<SaveClosenessRankingParam>("ClosenessRanking");
		Assert.Equal("Closeness Cup 2", save.ranking.name);
		Assert.Equal(1, save.ranking.ranking_own.rank);
		Assert.Equal("Stamina Drink", save.prize.Single().item_name);
	}

	[Fact]
	public void RankingWithoutACallbackReportsSuccessToTheSceneLoad()
	{
		Login();
		Run("set SendClosenessRankingToClosenessRankingApiController {\"rankingID\":1}");
		Assert.True(LoadsAfter(new ClosenessRankingApiController().Send));
		// Without a callback the handoff stays, unlike the test above, and success shows as the
		// title loading.
		Assert.True(Memory.ContainsKey<SendClosenessRankingToClosenessRankingApiController>());
		Assert.Equal("Closeness Cup", Saved.Load<SaveClosenessRankingParam>("ClosenessRanking").ranking.name);
	}

	[Fact]
	public void HomeDataReplacesTheNotificationsAndSavesTheUser()
	{
		Login();
		server.State["new_notification"]["present"] = 4;
		Assert.True(LoadsAfter(new CommonMenuApiController().Send));
		Assert.Equal(4, User.newNotification.present);
		Assert.Equal(4, Saved.Load<UserData>("UserData").newNotification.present);
	}

	[Fact]
	public void CostumeListRebuildsTheCostumesThenOpensTheCostumeChange()
	{
		Login();
		PanelManager panels = SingletonMonoBehaviour<PanelManager>.Instance;
		Run("open CharacterDetailController");
		// Character 2's costumes are cleared so the rebuilt list comes only from the server.
		User.userCharacter.First(c => c.character_id == 2).have_costume_ids.Clear();
		Run("set SendCharacterListToDetail {\"characterID\":2}");
		Run("send CostumeListGetApiController");
		// The costume change panel replaces the character detail opened above, within one second
		// of engine time.
		Assert.True(Engine.RunUntil(() => panels.IsOpen<CostumeChangeController>(), 1f));
		Assert.False(panels.IsOpen<CharacterDetailController>());
		Assert.Equal(new[] { "21 1 Uniform", "22 2 Casual" }, User.userCharacter.First(c => c.character_id == 2).have_costume_ids.Select(c => c.costume_id + " " + c.clothes_id + " " + c.costume_name));
		// One get_costume_all request per costume type, 1 then 2.
		Assert.Equal(new[] { 1, 2 }, server.Requests.Where(r => (string)r["path"] == "/api/get_costume_all").Select(r => (int)r["costume_type"]));
	}

	[Fact]
	public void CostumeMasterFillsEachTypeOrCallsItsError()
	{
		Login();
		string calls = "";
		new CostumeMasterGetApiController().Send(() => calls += "ok1 ", () => calls += "err1 ", 1);
		Engine.Frame();
		new CostumeMasterGetApiController().Send(() => calls += "ok2 ", () => calls += "err2 ", 2);
		Engine.Frame();
		// ForceResult makes the third request answer with result 4, which must reach its error
		// callback; calls must start with ok1 ok2 err3.
		server.ForceResult("/api/get_costume_all", 4);
		new CostumeMasterGetApiController().Send(() => calls += "ok3 ", () => calls += "err3 ", 2);
		Engine.Frame();
		Assert.StartsWith("ok1 ok2 err3", calls);
		List<CostumeMasterGetData> costumes = Memory.Data<ResponseCostumeMasterGetParams>().costume_data;
		// 12 costumes are held after the two good calls and the failed one.
		Assert.Equal(12, costumes.Count);
		Assert.Equal(2, costumes.Single(c => c.costume_id == 22).version);
		Assert.Equal(new[] { 1001, 1002 }, Memory.Data<ResponseCostumeMasterMascotGetParams>().costume_data.Select(c => c.mascot_clothes_id));
	}

	[Fact]
	public void CostumeSetDressesTheCharacterHereAndOnTheServer()
	{
		Login();
		Run("set SendCostumeChangeToApi {\"costume_id\":22,\"character_id\":2}");
		Run("send CostumeSetApiController");
		Assert.Equal(22, User.userCharacter.First(c => c.character_id == 2).costume_id);
		Assert.Equal(22, (int)ServerCharacter(2)["costume_id"]);
	}

	[Fact]
	public void CostumeListErrorGoesHome()
	{
		Login();
		// Starting from Webview shows the error really moves the state: a failed costume list for
		// the unheld character 7 sends the game Home without opening the costume change panel.
		GameManager.Instance.state.ChangeState(GameState.State.Webview);
		Run("set SendCharacterListToDetail {\"characterID\":7}");
		Run("send CostumeListGetApiController");
		Assert.Equal(GameState.State.Home, GameManager.Instance.state.state);
		Assert.False(SingletonMonoBehaviour<PanelManager>.Instance.IsOpen<CostumeChangeController>());
	}
}
