/*
 * Exercises the card API controllers one at a time: each test fills a MemoryDataManager handoff,
 * by the set command or by Memory.Data<T>(), sends the controller, and checks the response kept in
 * MemoryDataManager, the user's data, the server's State, Requests and Files, and for screen-bound
 * calls the printed panels. Send bundles the open, set, send and wait steps. Several tests also
 * check that the handoff is gone afterwards, while a failed lock keeps it.
 */
using System.Collections.Generic;
using System.Linq;
using api.response.data;
using Newtonsoft.Json.Linq;
using com.solvedex.harvest;
using UnityEngine;
using Xunit;

public class CardTests : GameTest
{
	static UserData User { get { return GameManager.Instance.userData; } }

	static MemoryDataManager Memory { get { return SingletonMonoBehaviour<MemoryDataManager>.Instance; } }

	JObject Card(int id)
	{
		// FirstOrDefault gives null when the server has no card with that id, which the tests use
		// to see a card consumed.
		return (JObject)server.State["cards"].FirstOrDefault(c => (int)c["card_id"] == id);
	}

	/// <summary>Fills the handoff as the screen (its panel opened when named) would, sends the controller and shows the panels.</summary>
	static string Send(string panel, string handoff, string controller)
	{
		if (panel != null) Run("open " + panel + "Controller");
		Run("set " + handoff);
		Run("send " + controller);
		Engine.Wait(0.5f);
		return Run("show UI Root");
	}

	[Fact]
	public void EvolutionPreviewStoresBothCardsAndTheNewArt()
	{
		Login();
		// Assets with id 101 are removed first, so the three asset checks below pass only if the
		// evolve check adds them back.
		User.assetData.RemoveAll(a => a.id == 101);
		bool called = false;
		Memory.Data<EvolveToEvolveCheckApiController>().card_id = 101;
		Memory.Data<EvolveToEvolveCheckApiController>().callback = () => called = true;
		Run("send CardEvolveCheckApiController");
		Assert.True(called);
		ResponseCardEvolveCheckData result = Memory.Data<ResponseCardEvolveCheckData>();
		Assert.Equal(1001, result.before_card.m_card_id);
		Assert.Equal("Mai Smile+", result.after_card.card_name);
		Assert.NotNull(User.FindAssetData((int)AssetData.Type.CardLive2D, 101));
		Assert.NotNull(User.FindAssetData((int)AssetData.Type.CardSD, 101));
		Assert.NotNull(User.FindAssetData((int)AssetData.Type.CardThumb, 101));
		Assert.False(Memory.ContainsKey<EvolveToEvolveCheckApiController>());
		// The check does not evolve: the server's card keeps m_card_id 1001, where the evolve call
		// in the next test moves it to 1002.
		Assert.Equal(1001, (int)Card(101)["m_card_id"]);
	}

	[Fact]
	public void EvolutionStoresTheDeckBeforeAndAfter()
	{
		Login();
		bool called = false;
		Memory.Data<EvolveToEvolveApiController>().card_id = 101;
		Memory.Data<EvolveToEvolveApiController>().callback = () => called = true;
		Run("send CardEvolveApiController");
		Assert.True(called);
		ResponseCardEvolveData result = Memory.Data<ResponseCardEvolveData>();
		Assert.Equal("1", result.deck_data.character_id);
		Assert.True(int.Parse(result.after_deck_data.hp) > int.Parse(result.deck_data.hp));
		Assert.Empty(result.insert_character);
		Assert.Equal(1002, (int)Card(101)["m_card_id"]);
		// Gold falls from the 5000 the user starts with, as the refused sale shows, to 4000, so
		// evolving costs 1000 here.
		Assert.Equal(4000, (int)server.State["user"]["gold"]);
	}

	[Fact]
	public void IntegrateMergesTheChosenPair()
	{
		Login();
		Run("set CardIntegrateToCardIntegrateApiController {\"mainCardID\":116,\"subCardID\":118}");
		Run("send CardIntegrateApiController");
		JObject sent = server.Requests[server.Requests.Count - 1]["card_integrate_info"] as JObject;
		Assert.Equal(new[] { 116, 118 }, new[] { (int)sent["main_card_id"], (int)sent["sub_card_id"] });
		Assert.Equal(1, (int)Card(116)["integrate"]);
		// Only the sub card is consumed; 117, not named in the request, stays.
		Assert.Null(Card(118));
		Assert.NotNull(Card(117));
	}

	[Fact]
	public void LimitBreakShowsTheBrokenCard()
	{
		Login();
		string view = Send("LimitBreak", "LimitBreakToLimitBreakApiController {\"cardID\":103,\"ctrl\":\"@UI Root/LimitBreakPanel\"}", "CardLimitBreakApiController");
		Assert.Contains("CapBreakLabel [限界突破 2]", view);
		Assert.Contains("LevelLabel [Lv 5/50]", view);
		Assert.Equal(2, Memory.Data<SendCardLimitBreakData>().data.cap_break);
		Assert.Equal(2, (int)Card(103)["cap_break"]);
		Assert.False(Memory.ContainsKey<LimitBreakToLimitBreakApiController>());
	}

	[Fact]
	public void ALockedCardIsLockedOnBothSides()
	{
		Login();
		Send("CardInfo", "CardInfoToCardLockApiController {\"id\":101,\"value\":true,\"ctrl\":\"@UI Root/CardInfoPanel\"}", "CardLockApiController");
		Assert.Equal(1, User.userCard.First(c => c.card_id == 101).lock_flg);
		Assert.Equal(1, (int)Card(101)["lock_flg"]);
		Assert.False(SingletonMonoBehaviour<PanelManager>.Instance.IsOpen<CardInfoController>());
	}

	[Fact]
	public void AFailedLockChangesNothingAndKeepsTheHandoff()
	{
		Login();
		// FailNext makes the next set_card_lock request answer 500; unlike the test above, the
		// flag stays 0, the handoff stays and the info panel stays open.
		server.FailNext("/api/set_card_lock", 500);
		Send("CardInfo", "CardInfoToCardLockApiController {\"id\":101,\"value\":true,\"ctrl\":\"@UI Root/CardInfoPanel\"}", "CardLockApiController");
		Assert.Equal(0, User.userCard.First(c => c.card_id == 101).lock_flg);
		Assert.True(Memory.ContainsKey<CardInfoToCardLockApiController>());
		Assert.True(SingletonMonoBehaviour<PanelManager>.Instance.IsOpen<CardInfoController>());
	}

	[Fact]
	public void CardMasterDataIsSavedAndTheLive2DOfEveryCardFetchedBeforeTheLoadGoesOn()
	{
		Login();
		// CardPertinentInfoApiController.Send is the load's pending action; every Live2D download
		// checked below has to be done once TitleScene is loaded, within one second of engine
		// time.
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.TitleScene, new CardPertinentInfoApiController().Send);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "TitleScene", 1f));
		var saved = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<CardPertinent>(SaveKey.Id.CardPertinent.ToString());
		Assert.Equal(300, saved.mst_card_sell.First(m => m.card_rank == 2).card_sell_price);
		Assert.Contains(saved.asset_data, a => a.type == 7);
		foreach (UserCard card in User.userCard) Assert.Contains("/live2d/card/cardl2d_" + card.card_id, server.Files);
	}

	[Fact]
	public void PowerUpFetchesTheSDArtThenShowsTheCard()
	{
		Login();
		string view = Send("PowerUp", "PowerUpToPowerUpApiController {\"cardID\":101,\"powerUpNum\":2,\"ctrl\":\"@UI Root/PowerUpPanel\"}", "CardPowerUpApiController");
		Assert.Contains("LevelLabel [Lv 3/20]", view);
		// Exactly one file was fetched, the SD art of card 101; gold drops from 5000 to 4800.
		Assert.Equal(new[] { "/texture/cardsd/cardsd_101" }, server.Files);
		Assert.Equal(3, Memory.Data<SaveCardPowerUp>().card_powerup_data.card.level);
		// The save also carries the organization, a single entry for character 1.
		Assert.Equal(1, Memory.Data<SaveCardPowerUp>().character_organization.Single().character_id);
		Assert.Equal(3, (int)Card(101)["level"]);
		Assert.Equal(4800, (int)server.State["user"]["gold"]);

		// A card without SD art in the user's assets shows at once.
		User.assetData.RemoveAll(a => a.id == 104);
		view = Send("PowerUp", "PowerUpToPowerUpApiController {\"cardID\":104,\"powerUpNum\":1,\"ctrl\":\"@UI Root/PowerUpPanel\"}", "CardPowerUpApiController");
		Assert.Contains("NameLabel [Sora Star]", view);
		// server.Files still holds only card 101's art, so nothing was downloaded for 104.
		Assert.Single(server.Files);
	}

	[Fact]
	public void SellTwoCards()
	{
		Login();
		string view = Send("CardSell", "CardSellToCardSellApiController {\"itemIDList\":[105,106],\"ctrl\":\"@UI Root/CardSellPanel\"}", "CardSellApiController");
		// 5000 gold plus 600 for the two cards gives the 5600 checked below, locally and on the
		// server.
		Assert.Contains("ResultLabel [600G で売却しました]", view);
		Assert.Contains("CardCountLabel [所持 7枚]", view);
		Assert.DoesNotContain("TargetOption", view);
		Assert.DoesNotContain("MaterialOption", view);
		Assert.Equal(600, Memory.Data<SaveCardSellData>().getGold);
		Assert.Equal(5600, User.user.gold);
		Assert.Equal(5600, (int)server.State["user"]["gold"]);
		Assert.Null(Card(105));
		Assert.Null(Card(106));
	}

	[Fact]
	public void ARefusedSaleIsReportedToTheScreen()
	{
		Login();
		// The user holds no card 999; the screen reports the refusal and gold stays at 5000.
		string view = Send("CardSell", "CardSellToCardSellApiController {\"itemIDList\":[999],\"ctrl\":\"@UI Root/CardSellPanel\"}", "CardSellApiController");
		Assert.Contains("ResultLabel [売却できませんでした]", view);
		Assert.Equal(5000, User.user.gold);
	}

	[Fact]
	public void SkillUpShowsTheCardAndTheItemsLeft()
	{
		Login();
		string view = Send("SkillUp", "SkillUpToSkillUpApiController {\"cardID\":101,\"ctrl\":\"@UI Root/SkillUpPanel\"}", "CardSkillUpApiController");
		Assert.Contains("SkillLabel [スキルLv 2]", view);
		Assert.Contains("ItemLabel [Skill Book x4]", view);
		Assert.Equal(4, Memory.Data<CardSkillupData>().item.num);
		Assert.Equal(2, (int)Card(101)["skill_level"]);
		Assert.False(Memory.ContainsKey<SkillUpToSkillUpApiController>());
	}
}
