/*
 * Opens the formation panel in HomeScene after a login and checks how its deck carousel, character
 * grid and Decide button behave. Deck rows and deck indices differ: deck 0 sits in row DeckData
 * (3), deck 1 in DeckData (4) and deck 4 in DeckData (2), and moving past either end wraps around.
 * Taps on the grid or on a deck icon change only the centred deck. Decide sends /api/set_deck, and
 * the server's deck rows then show what was saved. The helpers read labels, icons, cover sprites
 * and the centred row's offset by scene path.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>The formation screen in HomeScene through the host, against the stand-in server.</summary>
public class FormationTests : GameTest
{
	/// <summary>
	/// Path prefixes below the panel's Back object: the character grid and the deck rows.
	/// </summary>
	const string P = "UI Root/FormationPanel/Back/";
	const string Grid = P + "Menu/CharacterAll/CharacterGrid/";
	const string Decks = P + "Menu/DeckScroll/DeckGrid/";

	/// <summary>
	/// Login reuses a server that the test has already started, so tests that edit server.State
	/// call StartServer before Open.
	/// </summary>
	FormationController Open()
	{
		Login();
		Run("open FormationController");
		return GameObject.Find("UI Root/FormationPanel").GetComponent<FormationController>();
	}

	/// <summary>
	/// Tells whether grid entry i has its SpriteCover child shown; the test checks it after
	/// characters join the centred deck.
	/// </summary>
	static bool Cover(int i) { return GameObject.Find(Grid + "Character (" + i + ")").transform.Find("SpriteCover").gameObject.activeSelf; }
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	/// <summary>
	/// Sprite names of the three member slots of a deck row, in slot order.
	/// </summary>
	static string[] Icons(int row) { return Enumerable.Range(0, 3).Select(j => GameObject.Find(Decks + "DeckData (" + row + ")/Characters/CharacterGrid/Character (" + j + ")").GetComponent<UISprite>().spriteName).ToArray(); }

	/// <summary>The centred deck row's x within the scroll view: 0 when centred.</summary>
	static float Centre(int row) { return GameObject.Find(Decks + "DeckData (" + row + ")").transform.position.x - GameObject.Find(P + "Menu/DeckScroll").transform.position.x - GameObject.Find(P + "Menu/DeckScroll").GetComponent<UIPanel>().clipOffset.x; }

	[Fact]
	public void DecksShowTheirMembersSkillAndPower()
	{
		FormationController ctrl = Open();
		// The panel opens on deck 0, and Centre returns exactly 0 for its row, DeckData (3).
		Assert.Equal(0, ctrl.GetCurrentDeck());
		Assert.Equal(0f, Centre(3));
		Assert.Equal(new[] { "chara_02", "chara_01", "chara_03" }, Icons(3));
		Assert.Equal("デッキ1", Text(Decks + "DeckData (3)/DeckName"));
		Assert.Equal("HP +10%", Text(Decks + "DeckData (3)/Characters/SkillLabel"));
		Assert.Equal("なし", Text(Decks + "DeckData (4)/Characters/SkillLabel"));
		Assert.Equal("1324", Text(Decks + "DeckData (3)/PowerBack/PowerAllGrid/PowerAllLabel (0)"));
		Assert.Equal("org_left", GameObject.Find(Grid + "Character (2)/SpritePosition").GetComponent<UISprite>().spriteName);
		Assert.Equal("chara_00", GameObject.Find(Grid + "Character (4)").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void ArrowsAndFlicksRotateTheCentredDeck()
	{
		FormationController ctrl = Open();
		// ArrowRight moves from deck 0 to deck 1. Two ArrowLeft clicks then go 1 to 0 and wrap to
		// 4, whose row is DeckData (2).
		Run("click " + P + "Menu/Arrow/ArrowRight");
		Assert.Equal(1, ctrl.GetCurrentDeck());
		Assert.Equal(0f, Centre(4));
		Run("click " + P + "Menu/Arrow/ArrowLeft");
		Run("click " + P + "Menu/Arrow/ArrowLeft");
		Assert.Equal(4, ctrl.GetCurrentDeck());
		Assert.Equal(0f, Centre(2));
		// A leftward drag of 80 on the centred row wraps forward from deck 4 to deck 0.
		Run("drag " + Decks + "DeckData (2) -80 0");
		Assert.Equal(0, ctrl.GetCurrentDeck());
		// A 10-pixel drag and a vertical drag on a member icon both leave deck 0 centred.
		Run("drag " + Decks + "DeckData (3) 10 0");
		Run("drag " + Decks + "DeckData (3)/Characters/CharacterGrid/Character (0) 0 -80");
		Assert.Equal(0, ctrl.GetCurrentDeck());
		// A rightward drag of 80 that starts on a member icon still turns the carousel, back to
		// deck 4.
		Run("drag " + Decks + "DeckData (3)/Characters/CharacterGrid/Character (0) 80 0");
		Assert.Equal(4, ctrl.GetCurrentDeck());
	}

	[Fact]
	public void TappingCharactersChangesTheDeckAndDecideSavesIt()
	{
		FormationController ctrl = Open();
		Run("click " + P + "Menu/Arrow/ArrowRight");
		// With deck 1 centred, the taps on grid entries 3, 1 and 4 fill its slots in tap order, as
		// the icons of DeckData (4) show next.
		Run("click " + Grid + "Character (3)");
		Run("click " + Grid + "Character (1)");
		Run("click " + Grid + "Character (4)");
		Assert.Equal(new[] { "chara_03", "chara_01", "chara_00" }, Icons(4));
		Assert.True(Cover(3));
		Assert.False(Cover(2));

		// A member tapped again, or its icon in the deck, leaves the deck.
		Run("click " + Grid + "Character (3)");
		Run("click " + Grid + "Character (2)");
		Run("click " + Decks + "DeckData (4)/Characters/CharacterGrid/Character (1)");
		// A click on an icon in DeckData (3), which is not the centred row, leaves deck 0
		// unchanged, as the next check on Icons(3) confirms.
		Run("click " + Decks + "DeckData (3)/Characters/CharacterGrid/Character (0)");
		Assert.Equal(new[] { "chara_02", "chara_00", "chara_00" }, Icons(4));
		Assert.Equal(new[] { "chara_02", "chara_01", "chara_03" }, Icons(3));
		Run("click " + Grid + "Character (3)");

		Run("click " + P + "Buttons/FormationNameButton");
		Run("type Second");
		Run("click " + P + "Buttons/DecideButton");
		// RunUntil waits until the request is sent; the 0.1 s wait then lets the reply reach the
		// client before the saved state is read.
		Assert.True(Engine.RunUntil(() => server.Requests.Any(r => (string)r["path"] == "/api/set_deck")));
		Run("wait 0.1");
		// Deck numbers on the server start at 1, so deck index 1 is deck_no 2. Ordering its rows
		// by position gives the member ids in slot order.
		var saved = ((JArray)server.State["decks"]).Where(d => (int)d["deck_no"] == 2).OrderBy(d => (int)d["position"]).Select(d => (int)d["character_id"]);
		Assert.Equal(new[] { 2, 3 }, saved);
		// The client's copy keeps deck_no as a string, and its count must match the two rows the
		// server stored.
		Assert.Equal(2, SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData.userDeck.Count(d => d.deck_no == "2"));
		Assert.Equal("Second", Text(Decks + "DeckData (4)/DeckName"));
		Assert.NotEqual("0", Text(Decks + "DeckData (4)/PowerBack/PowerAllGrid/PowerAllLabel (0)"));
	}

	[Fact]
	public void AMemberInNoDeckYetCountsItsCardsBeforeDecide()
	{
		StartServer();
		// Removing every server row that holds character 1 before login makes it a member of no
		// deck.
		foreach (JToken row in ((JArray)server.State["decks"]).Where(d => (int)d["character_id"] == 1).ToList()) row.Remove();
		Open();
		Run("click " + P + "Menu/Arrow/ArrowRight");
		Run("click " + Grid + "Character (1)");
		// The power grid is captured after the tap and before Decide. Since it stays equal after
		// the save, the preview already counted that member's cards.
		string before = Run("show " + Decks + "DeckData (4)/PowerBack/PowerAllGrid");
		Run("click " + P + "Buttons/DecideButton");
		Assert.True(Engine.RunUntil(() => server.Requests.Any(r => (string)r["path"] == "/api/set_deck")));
		Run("wait 0.1");
		Assert.Equal(Run("show " + Decks + "DeckData (4)/PowerBack/PowerAllGrid"), before);
		Assert.NotEqual("0", Text(Decks + "DeckData (4)/PowerBack/PowerAllGrid/PowerAllLabel (0)"));
	}

	[Fact]
	public void BackClosesAndMenuGoesHome()
	{
		Open();
		Run("click " + P + "Buttons/BackButton");
		// Back removes the panel. A reopened panel needs one Frame before the position sprite of
		// grid entry 1 is set.
		Assert.Null(GameObject.Find("UI Root/FormationPanel"));
		Run("open FormationController");
		Engine.Frame();
		Assert.Equal("org_center", GameObject.Find(Grid + "Character (1)/SpritePosition").GetComponent<UISprite>().spriteName);
		// Held before the click, so that the Unity null check can see when the panel is destroyed
		// on the way to HomeScene.
		GameObject panel = GameObject.Find("UI Root/FormationPanel");
		Run("click " + P + "Buttons/MenuButton");
		Assert.True(Engine.RunUntil(() => panel == null));
		Assert.Equal("HomeScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheTutorialGuidesOneCharacterIntoTheDeckThenDecide()
	{
		StartServer();
		// Tutorial step 1, with only character 2 left in the decks, opens the panel in tutorial
		// mode: the arrows are removed, Decide and Back are disabled, and a dialog shows before
		// the finger pointer.
		server.State["user"]["tutorial_step"] = 1;
		foreach (JToken row in ((JArray)server.State["decks"]).Where(d => (int)d["character_id"] != 2).ToList()) row.Remove();
		FormationController ctrl = Open();
		Assert.Null(GameObject.Find(P + "Menu/Arrow"));
		Assert.False(GameObject.Find(P + "Buttons/DecideButton").GetComponent<UIButton>().isEnabled);
		Assert.False(GameObject.Find(P + "Buttons/BackButton").GetComponent<UIButton>().isEnabled);
		Assert.Equal("編成 (1/1)\nページ 301", Dialog.message.text);
		Assert.Null(GameObject.Find(P + "Menu/FingerPanel"));

		// Closing the dialog brings up the finger panel at a fixed local position.
		Run("click SystemManager/Dialog/BtnOk");
		Assert.False(Dialog.gameObject.activeSelf);
		Assert.Equal(new Vector3(-450, -151, 0), GameObject.Find(P + "Menu/FingerPanel").transform.localPosition);

		// The leftward drag that turns the carousel outside the tutorial leaves deck 0 centred
		// here.
		Run("drag " + Decks + "DeckData (3) -80 0");
		Assert.Equal(0, ctrl.GetCurrentDeck());
		// One added character keeps Decide disabled. A second one enables it and removes the
		// finger.
		Run("click " + Grid + "Character (1)");
		Assert.False(GameObject.Find(P + "Buttons/DecideButton").GetComponent<UIButton>().isEnabled);
		Run("click " + Grid + "Character (3)");
		Assert.True(GameObject.Find(P + "Buttons/DecideButton").GetComponent<UIButton>().isEnabled);
		Assert.Null(GameObject.Find(P + "Menu/FingerPanel"));
		Run("click " + P + "Buttons/DecideButton");
		// Deck 1 ends with three server rows: the kept character 2 and the two added by the taps.
		Assert.True(Engine.RunUntil(() => ((JArray)server.State["decks"]).Count(d => (int)d["deck_no"] == 1) == 3));
	}
}
