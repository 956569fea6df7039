/*
 * Drives the card list and card set screens through the game's text commands (scene, click, drag,
 * longpress, show, set, open) after Login, and checks what they show against the engine's objects
 * and the server's JSON State. The card set tests rebuild the expected order themselves by passing
 * the user's cards through CardSetData.Sort with level ascending. Pooled items are addressed by
 * name, so a name stays fixed while the card it shows moves with the scroll. Saves are checked
 * both in server.State and in GameManager's userData.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using api.response.data;
using com.solvedex.harvest;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class CardListTests : GameTest
{
	/// <summary>
	/// Sets only id, level, attribute and tap power; every other field keeps its default, which is
	/// enough for sorting by level or tap.
	/// </summary>
	static CardListParameter Card(int id, int level, int tap, CardSortPriority attribute = CardSortPriority.NONE)
	{
		var card = new CardListParameter { id = id, level = level, attribute = attribute };
		card.power.tap = tap;
		return card;
	}

	[Fact]
	public void SortPutsThePriorityGroupFirstThenOrdersEachGroup()
	{
		// Ids 1 to 4 have levels 5, 3, 9, 1 and taps 30, 10, 20, 40; cards 2 and 4 carry TAP.
		var data = new CardSetData { list = new List<CardListParameter> { Card(1, 5, 30), Card(2, 3, 10, CardSortPriority.TAP), Card(3, 9, 20), Card(4, 1, 40, CardSortPriority.TAP) } };
		data.Sort(CardSortPriority.NONE, CardSortParameter.LEVEL, SORT_TURN.ASCENDING);
		Assert.Equal(new[] { 4, 2, 1, 3 }, data.list.Select(c => c.id));
		// TAP priority puts cards 4 and 2 first; descending tap gives 40, 10 in that group and 30,
		// 20 after it, the same order as by level.
		data.Sort(CardSortPriority.TAP, CardSortParameter.TAP, SORT_TURN.DESCENDING);
		Assert.Equal(new[] { 4, 2, 1, 3 }, data.list.Select(c => c.id));
		data.Sort(CardSortPriority.TAP, CardSortParameter.TAP, SORT_TURN.ASCENDING);
		Assert.Equal(new[] { 2, 4, 3, 1 }, data.list.Select(c => c.id));
		// list[1] is now card 4, found at index 1; a new parameter with card 2's id, level and tap
		// gives -1 though card 2 is in the list, so a match takes more than those values.
		Assert.Equal(1, data.FindData(data.list[1]));
		Assert.Equal(-1, data.FindData(Card(2, 3, 10)));
	}

	const string List = "UI Root/CardList", Grid = List + "/ScrollBack/CardScroll/Grid";

	static PanelManager Panels { get { return SingletonMonoBehaviour<PanelManager>.Instance; } }

	/// <summary>What the list shows of the sort parameter, item by item.</summary>
	static int[] Shown(int parameter)
	{
		// Only active children count, so hidden pool objects are skipped; the level label is cut
		// after its first two characters ("Lv20" gives 20), other parameters are read from the
		// status label as a plain number.
		return GameObject.Find(Grid).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => parameter == (int)CardSortParameter.LEVEL
			? int.Parse(t.Find("Card/LevelLabel").GetComponent<UILabel>().text.Substring(2))
			: int.Parse(t.Find("Card/StatusLabel").GetComponent<UILabel>().text)).ToArray();
	}

	static string Label(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

	static JObject ServerCard(Server.GameServer server, int id) { return server.State["cards"].Cast<JObject>().First(c => (int)c["card_id"] == id); }

	[Fact]
	public void TheUsersCardsAreListedAndSortedByEachParameterBothWays()
	{
		Login();
		Run("scene CardScene");
		Assert.Equal(9, GameObject.Find(Grid).transform.childCount);
		// Covers every parameter value from 0 up to LEVEL's; each pass checks ascending, clicks
		// the turn button for descending, then clicks it again so the next pass starts ascending.
		for (int p = 0; p <= (int)CardSortParameter.LEVEL; p++)
		{
			Run("click " + List + "/Sort/SortButton");
			Run("click UI Root/CardSortPanel/Parameter (" + p + ")");
			Assert.False(Panels.IsOpen<CardSortController>());
			Assert.Equal(CardSortData.ParameterNumToStr(p), Label(List + "/Sort/SortButton/Label"));
			int[] shown = Shown(p);
			Assert.Equal(shown.OrderBy(v => v), shown);
			Run("click " + List + "/Sort/TurnButton");
			Assert.Equal("降順", Label(List + "/Sort/TurnButton/Label"));
			shown = Shown(p);
			Assert.Equal(shown.OrderByDescending(v => v), shown);
			Run("click " + List + "/Sort/TurnButton");
		}
	}

	[Fact]
	public void ACardIsLockedAndUnlockedFromItsDetail()
	{
		Login();
		Run("scene CardScene");
		string card = Grid + "/Card (0)/Card";
		// The first long press locks the card and the second unlocks it, so card 0 must start
		// unlocked.
		foreach (int locked in new[] { 1, 0 })
		{
			Run("longpress " + card);
			Assert.True(Panels.IsOpen<CardInfoController>());
			int id = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToCardInfo>().data.id;
			Run("click UI Root/CardInfoPanel/LockButton");
			Assert.True(Engine.RunUntil(() => !Panels.IsOpen<CardInfoController>()));
			Assert.Equal(locked, (int)ServerCard(server, id)["lock_flg"]);
			Assert.Equal(locked == 1, Run("show " + card).Contains("Lock <lock>"));
		}
	}

	[Fact]
	public void ThePoolHoldsAWindowOfTheListThatShiftsWithTheScroll()
	{
		Login();
		// 21 extra cards make the list longer than the 20 pool objects, so scrolling has to reuse
		// them.
		for (int i = 0; i < 21; i++) GameManager.Instance.userData.userCard.Add(new UserCard { card_id = 1000 + i, level = 20 + i });
		Run("scene CardScene");
		CardList list = GameObject.Find(List).GetComponent<CardList>();
		LoadScrollView view = GameObject.Find(List + "/ScrollBack/CardScroll").GetComponent<LoadScrollView>();
		var data = (CardListData)typeof(CardList).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
		Assert.Equal(20, view.GetObjectNum());
		Assert.Equal(20, view.GetListCount());
		// Index 20 lies past the first window of 0 to 19, so this lock reaches only the data and
		// must show once that card scrolls in.
		list.ChangeCardLock(data.list[20], true);
		Assert.True(data.list[20].cardLock);

		Run("drag " + List + "/ScrollBack/CardScroll 0 250");
		// The window is now indices 10 to 29: Card (i) shows index 10 + i, so Card (0) shows 10,
		// Card (19) shows 29 and Card (10) shows the card locked before the drag.
		Assert.Equal(30, view.GetListCount());
		Assert.Equal(10, GameObject.Find(Grid + "/Card (0)/Card").GetComponent<CardButtonData>().GetIndex());
		Assert.Equal("Lv" + data.list[10].level, Label(Grid + "/Card (0)/Card/LevelLabel"));
		Assert.Equal("Lv" + data.list[29].level, Label(Grid + "/Card (19)/Card/LevelLabel"));
		Assert.Contains("Lock <lock>", Run("show " + Grid + "/Card (10)/Card"));
		list.ChangeCardLock(data.list[29], true);
		Assert.Contains("Lock <lock>", Run("show " + Grid + "/Card (19)/Card"));
	}

	const string CardSet = "UI Root/CardSetPanel/Back", Slots = CardSet + "/CharacterBack/EquipGrid/EquipButton ";

	static string SetCard(int i) { return CardSet + "/CardBack/Scroll View/Grid/SetCardButton (" + i + ")/Card"; }

	static int[] ServerDeck(Server.GameServer server, int character)
	{
		// Only organization_no 1 is read; with none the deck is empty, otherwise card ids come in
		// position_number order.
		JObject deck = server.State["organizations"].Cast<JObject>().FirstOrDefault(o => (int)o["character_id"] == character && (int)o["organization_no"] == 1);
		return deck == null ? new int[0] : deck["set_card"].OrderBy(c => (int)c["position_number"]).Select(c => (int)c["card_id"]).ToArray();
	}

	[Fact]
	public void ThreeCardsEquippedOneTakenOffAndTheDeckSaved()
	{
		Login();
		Run("scene CardScene");
		Run("set CharacterToCardSet {\"characterID\":3,\"deckID\":1}");
		Run("open CardSetController");
		Assert.Equal("Sora", Label(CardSet + "/CharacterBack/Name/NameLabel"));
		Assert.Contains("EquipButton (0) <> (disabled)", Run("show " + CardSet));
		CardSetData data = new CardSetData { list = GameManager.Instance.userData.userCard.Select(c => new CardListParameter(c)).ToList() };
		data.Sort(CardSortPriority.NONE, CardSortParameter.LEVEL, SORT_TURN.ASCENDING);
		// Clicks on 0, 1 and 2 fill the three slots; the click on card 3 and the second click on
		// card 0 leave them as they are, which the HP sum of the first three cards confirms.
		for (int i = 0; i < 4; i++) Run("click " + SetCard(i));
		Run("click " + SetCard(0));
		Assert.Equal(data.list.Take(3).Sum(c => c.power.hp).ToString(), Label(CardSet + "/CharacterBack/PowerGrid/Power (0)/Data"));
		Assert.Contains("Equip <equiped>", Run("show " + SetCard(2)));

		// Clicking slot 1 takes its card off: the slot keeps that card's art but turns disabled,
		// and the card in the list loses its equip mark.
		Run("click " + Slots + "(1)");
		Assert.Contains("EquipButton (1) <cardthum180_" + data.list[1].id + "> (disabled)", Run("show " + CardSet));
		Assert.DoesNotContain("Equip", Run("show " + SetCard(1)));
		Run("click " + SetCard(3));
		string slot = "EquipButton (1) <cardthum180_" + data.list[3].id + ">";
		Assert.Contains(slot, Run("show " + CardSet));
		Assert.DoesNotContain(slot + " (disabled)", Run("show " + CardSet));
		Run("click " + CardSet + "/Buttons/EnterButton");
		Assert.True(Engine.RunUntil(() => !Panels.IsOpen<CardSetController>()));
		// Saved in slot order, so card 3 sits between cards 0 and 2, on the server and locally
		// alike.
		int[] saved = { data.list[0].id, data.list[3].id, data.list[2].id };
		Assert.Equal(saved, ServerDeck(server, 3));
		Assert.Equal(saved, GameManager.Instance.userData.characterOrganization.Find(o => o.character_id == 3).set_card.Select(c => c.card_id));
	}

	/// <summary>Opens Sora's card set over the user's cards and 18 more (27 in all); gives the list in the panel's order.</summary>
	CardSetData OpenALongCardSet()
	{
		Login();
		for (int i = 0; i < 18; i++) GameManager.Instance.userData.userCard.Add(new UserCard { card_id = 1000 + i, level = 20 + i });
		Run("scene CardScene");
		Run("set CharacterToCardSet {\"characterID\":3,\"deckID\":1}");
		Run("open CardSetController");
		CardSetData data = new CardSetData { list = GameManager.Instance.userData.userCard.Select(c => new CardListParameter(c)).ToList() };
		data.Sort(CardSortPriority.NONE, CardSortParameter.LEVEL, SORT_TURN.ASCENDING);
		return data;
	}

	[Fact]
	public void EveryCardOfALongListCanBeScrolledToAndEquipped()
	{
		CardSetData data = OpenALongCardSet();
		Run("click " + SetCard(0));
		// After a drag of 700 SetCard(i) shows index i + 7, so SetCard(19) holds the last card,
		// index 26, which goes to slot 1 since card 0 holds slot 0.
		Run("drag " + CardSet + "/CardBack/Scroll View 0 700");
		Assert.Equal("Card <cardthum180_" + data.list[7].id + ">", Run("show " + SetCard(0)).Trim());
		Run("click " + SetCard(19));
		Assert.Contains("EquipButton (1) <cardthum180_" + data.list[26].id + ">", Run("show " + CardSet));
		Assert.Contains("Equip <equiped>", Run("show " + SetCard(19)));
		// Back at the top, equip marks follow the cards, not the pool objects.
		Run("drag " + CardSet + "/CardBack/Scroll View 0 -700");
		Assert.Contains("Equip <equiped>", Run("show " + SetCard(0)));
		Assert.DoesNotContain("Equip", Run("show " + SetCard(19)));
	}

	[Fact]
	public void AReopenedCardSetStartsAtTheTopAndScrollsFromThere()
	{
		CardSetData data = OpenALongCardSet();
		Run("drag " + CardSet + "/CardBack/Scroll View 0 700");
		Run("click " + CardSet + "/Buttons/BackButton");
		Run("open CardSetController");
		// From the top, a drag of 100 brings index 1 into SetCard(0); had the earlier offset of 7
		// been kept, another card would be there.
		Run("drag " + CardSet + "/CardBack/Scroll View 0 100");
		Assert.Equal("Card <cardthum180_" + data.list[1].id + ">", Run("show " + SetCard(0)).Trim());
	}

	[Fact]
	public void RecommendFillsTheSlotsWithTheBestBySortAndBackSavesNothing()
	{
		Login();
		Run("scene CardScene");
		Run("set CharacterToCardSet {\"characterID\":1,\"deckID\":1}");
		Run("open CardSetController");
		Run("click " + CardSet + "/Buttons/RecommendButton");
		string[] best = GameManager.Instance.userData.userCard.OrderByDescending(c => c.level).Take(3).Select(c => "cardthum180_" + c.card_id).ToArray();
		for (int i = 0; i < 3; i++) Assert.Equal(best[i], GameObject.Find(Slots + "(" + i + ")").GetComponent<UISprite>().spriteName);
		Run("click " + CardSet + "/Buttons/BackButton");
		Assert.False(Panels.IsOpen<CardSetController>());
		// The server keeps its earlier deck 105, 106, 101, so Back saved nothing of the
		// recommendation.
		Assert.Equal(new[] { 105, 106, 101 }, ServerDeck(server, 1));
	}
}
