/*
 * Tests the home Live2D character from files that MakeCharacter writes straight into the save
 * folder, so no download is needed. The tests find out which motion, expression and voice were
 * played from the lists MotionQueueManager.started and AudioSource.played, which the constructor
 * clears before each test. Home loads HomeScene and waits until the login motion has played, and
 * the tests then send gestures, call the model directly, or swap in sprite and texture characters.
 * Motion numbers depend on the time of day, the birthday, the last login date and the model's
 * enable flags, and they are checked over many random draws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using live2d;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>The home character: its files under live2d/, motions, voice, bubble, touches and widgets.</summary>
public class Live2DTests : GameTest
{
	/// <summary>
	/// Number of motions written for each group. For example, login gets numbers 0 to 7, so the
	/// three-days-away greeting number 7 exists, and wait_execute gets 0 to 17.
	/// </summary>
	static readonly Dictionary<string, int> Groups = new Dictionary<string, int>
	{
		{ "idle", 5 }, { "login", 8 }, { "wait_execute", 18 }, { "tap_body", 17 }, { "flick_head", 1 }, { "shake", 1 }
	};

	/// <summary>
	/// The recorded lists are static and would carry over from the previous test without the Clear
	/// calls. The state is set to Home before any scene loads.
	/// </summary>
	public Live2DTests()
	{
		MotionQueueManager.started.Clear();
		AudioSource.played.Clear();
		new LAppModelProxy().UnlockPlayLoginVoice();
		com.solvedex.harvest.GameManager.Instance.state.ChangeState(GameState.State.Home);
	}

	/// <summary>A character folder as the downloads leave it: model.json and the (blank) files it names.</summary>
	static void MakeCharacter(string name, string stem)
	{
		string dir = Path.Combine(Application.persistentDataPath, "live2d", name);
		// The .bytes file gives the canvas size and the rectangles for the D_REF ids that
		// hit_areas name as head and body. The other files are blank or hold one expression
		// parameter each.
		var files = new Dictionary<string, string>
		{
			{ stem + ".bytes", "{\"canvas\":[1000,1000],\"draw\":{\"D_REF.HEAD\":[300,0,700,300],\"D_REF.BODY\":[200,300,800,1000]}}" },
			{ stem + ".1024/texture_00.png", "" },
			{ "expressions/f01.exp.json", "{\"params\":[{\"id\":\"PARAM_EYE_L_OPEN\",\"val\":0.5}]}" },
			{ "expressions/f02.exp.json", "{\"params\":[{\"id\":\"PARAM_MOUTH_FORM\",\"val\":1}]}" }
		};
		var motions = new JObject();
		foreach (var g in Groups)
		{
			var list = new JArray();
			for (int i = 0; i < g.Value; i++)
			{
				string file = "motions/" + stem + "_" + g.Key + "_" + i;
				files[file + ".bytes"] = "";
				var motion = new JObject { ["file"] = file };
				if (g.Key != "idle")
				{
					motion["sound"] = "sounds/" + g.Key + "_" + i + ".mp3";
					motion["text"] = g.Key + " line " + i;
					files[(string)motion["sound"]] = "";
				}
				list.Add(motion);
			}
			motions[g.Key] = list;
		}
		files[stem + "_model.json"] = new JObject
		{
			["model"] = stem,
			["textures"] = new JArray(stem + ".1024/texture_00"),
			["motions"] = motions,
			["expressions"] = new JArray(new JObject { ["name"] = "f01", ["file"] = "expressions/f01.exp.json" },
				new JObject { ["name"] = "f02", ["file"] = "expressions/f02.exp.json" }),
			["hit_areas"] = new JArray(new JObject { ["name"] = "head", ["id"] = "D_REF.HEAD" }, new JObject { ["name"] = "body", ["id"] = "D_REF.BODY" })
		}.ToString();
		// Keys hold subfolders such as motions/ and expressions/, so the folder is created before
		// each write.
		foreach (var f in files)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, f.Key)));
			File.WriteAllText(Path.Combine(dir, f.Key), f.Value);
		}
	}

	/// <summary>
	/// The model shown by the proxy on Live2D_Canvas; Last is the newest recorded motion or
	/// expression file.
	/// </summary>
	static LAppModel Model { get { return GameObject.Find("Live2D_Canvas").GetComponent<LAppModelProxy>().GetModel(); } }
	static string Last { get { return MotionQueueManager.started.Last(); } }
	static string Bubble { get { return GameObject.Find("LabelMsg").GetComponent<UILabel>().text; } }

	/// <summary>HomeScene with akari's files, run until the login motion has played.</summary>
	void Home()
	{
		MakeCharacter("akari", "akari_01");
		Run("scene HomeScene");
		Engine.Wait(2.5f);
	}

	[Fact]
	public void CharacterLoadsFromItsFolderAndIdles()
	{
		MakeCharacter("akari", "akari_01");
		Run("scene HomeScene");
		Engine.Wait(0.5f);
		Assert.True(Model.isInitialized());
		Assert.Equal(1, Model.GetTextureCount());
		// The pattern admits only idle numbers 0, 3 and 4 of the five written.
		Assert.Matches("^akari_01_idle_[034]$", Last);
	}

	[Fact]
	public void LoginMotionPlaysWithVoiceAndTypesItsTextThenHides()
	{
		MakeCharacter("akari", "akari_01");
		Run("scene HomeScene");
		Engine.Wait(1.1f);
		// The login motion number equals the current time period. The voice is recorded by its
		// sound name without folder or extension, so period 2 gives login_2.
		int period = (int)DateTimeUtil.GetNowTimePeriodB();
		Assert.Equal("akari_01_login_" + period, Last);
		Assert.Equal(new[] { "login_" + period }, AudioSource.played);
		string line = "login line " + period;
		// After 0.3 s the bubble shows a proper prefix of the line, because the text is typed out.
		// It then reaches the full line, holds through 0.9 s and is blank 0.2 s later.
		Engine.Wait(0.3f);
		Assert.True(Bubble.Length > 0 && Bubble.Length < line.Length && line.StartsWith(Bubble));
		Assert.True(Engine.RunUntil(() => Bubble == line, 2f));
		Engine.Wait(0.9f);
		Assert.Equal(line, Bubble);
		Engine.Wait(0.2f);
		Assert.Equal("", Bubble);
	}

	[Fact]
	public void TapOnBodyFlickOnHeadAndShakePlayTheirMotions()
	{
		Home();
		// A press and release with no movement between them plays a tap_body motion.
		Run("press Live2D_Canvas");
		Run("release Live2D_Canvas");
		Assert.StartsWith("akari_01_tap_body_", Last);
		Engine.Wait(1.5f);
		Run("press Live2D_Canvas");
		// A drag between press and release makes it a flick, which plays flick_head_0, the only
		// flick motion written.
		Run("drag Live2D_Canvas 0 250");
		Run("release Live2D_Canvas");
		Assert.Equal("akari_01_flick_head_0", Last);
		Engine.Wait(1.5f);
		Run("shake");
		Assert.Equal("akari_01_shake_0", Last);
		// The shake voice shows up in the played list only after one more frame.
		Engine.Frame();
		Assert.Equal("shake_0", AudioSource.played.Last());
	}

	[Fact]
	public void WithTouchDisabledNothingPlays()
	{
		Home();
		// With the home menu open, taps and shakes add no motion to the list.
		Run("click UI Root/Home/BtnMenu");
		int count = MotionQueueManager.started.Count;
		Run("press Live2D_Canvas");
		Run("release Live2D_Canvas");
		Run("shake");
		Assert.Equal(count, MotionQueueManager.started.Count);
	}

	[Fact]
	public void ExpressionsByNameAndByIndex()
	{
		Home();
		Model.SetExpression("f02");
		Engine.Frame();
		// Expressions are recorded by file name. Index 0 picks the first entry of the expressions
		// array, which is f01.
		Assert.Equal("f02.exp.json", Last);
		Model.SetExpression(0);
		Engine.Frame();
		Assert.Equal("f01.exp.json", Last);
	}

	[Fact]
	public void GrayScreensCloseTheOpenHomeMenuAndTheCardConnectView()
	{
		Home();
		Run("click UI Root/Home/BtnNews");
		Assert.Equal(HomeInputManager.Button.News, SingletonMonoBehaviour<HomeInputManager>.Instance.currentOpeningBtn);
		Assert.Contains("NewsBtnGrp", Run("show UI Root/Home"));
		Run("click UI Root/Home/GrayScreen");
		Assert.DoesNotContain("NewsBtnGrp", Run("show UI Root/Home"));
		// Closing the News group through the gray screen turns touch back on.
		Assert.True(SingletonMonoBehaviour<CharacterManager>.Instance.GetEnableTouch());
		Run("click UI Root/Home/BtnMenu");
		Run("click UI Root/Home/GrayScreen");
		Assert.Equal(HomeInputManager.Button.None, SingletonMonoBehaviour<HomeInputManager>.Instance.currentOpeningBtn);
		Assert.DoesNotContain("MenuBtnGrp", Run("show UI Root/Home"));

		// The second half works in the AllMenu view: a gray screen click also closes its card
		// connect view.
		Run("click UI Root/AllMenu/GrayScreen");
		Run("click UI Root/AllMenu/BtnCardConnect");
		Assert.NotNull(GameObject.Find("UI Root/AllMenu/CardConnect"));
		Run("click UI Root/AllMenu/GrayScreen");
		Assert.Null(GameObject.Find("UI Root/AllMenu/CardConnect"));
	}

	[Fact]
	public void MotionNumbersFollowFlagsDatesPeriodsAndDoNotRepeat()
	{
		Home();
		LAppModelProxy proxy = GameObject.Find("Live2D_Canvas").GetComponent<LAppModelProxy>();
		DateTime now = DateTime.Now;
		// The window 7 to 23 decides whether number 17 may show up.
		bool daytime = now.Hour >= 7 && now.Hour < 23;
		Model.SetBirthday(now);
		var seen = new HashSet<int>();
		int before = -1;
		// Two hundred draws: no number may repeat the one before it.
		for (int i = 0; i < 200; i++)
		{
			Model.StartRandomMotion("wait_execute", 2);
			int no = proxy.m_lAppModelBeforeMotionNo;
			Assert.NotEqual(before, no);
			before = no;
			seen.Add(no);
		}
		// Among numbers below 8 and number 17, only 0 to 4 occur, plus 17 in daytime. Numbers 8 to
		// 16 are not checked.
		Assert.Subset(new HashSet<int>(daytime ? new[] { 0, 1, 2, 3, 4, 17 } : new[] { 0, 1, 2, 3, 4 }), new HashSet<int>(seen.Where(n => n < 8 || n == 17)));
		Assert.True(seen.Contains(17) == daytime);
		// With both flags on, tap_body draws include 4 and 6 but never 5. The offset of 100 keeps
		// them apart from the wait_execute numbers in the same set.
		Model.SetEnableInfo(true);
		Model.SetEnableTarget(true);
		for (int i = 0; i < 200; i++)
		{
			Model.StartRandomMotion("tap_body", 2);
			seen.Add(proxy.m_lAppModelBeforeMotionNo + 100);
		}
		Assert.Contains(104, seen);
		Assert.Contains(106, seen);
		Assert.DoesNotContain(105, seen);

		var instances = SingletonMonoBehaviour<CHTInstanceManager>.Instance;
		// Login normally returns the time period. With the saved last login three days back, it
		// returns 7.
		Assert.Equal((int)DateTimeUtil.GetNowTimePeriodB(), Model.GetStartMotionNumberRandom("login"));
		instances.Set(SaveKey.Id.LastLoginTime, new CHTWrapper<string>(now.AddDays(-3).ToString("yyyy/MM/dd")));
		Assert.Equal(7, Model.GetStartMotionNumberRandom("login"));
	}

	[Fact]
	public void MissingCostumeFallsBackToTheDefaultOneAndThenToAkari()
	{
		MakeCharacter("aika", "aika_02");
		MakeCharacter("akari", "akari_01");
		Run("scene HomeScene");
		LAppModelProxy proxy = GameObject.Find("Live2D_Canvas").GetComponent<LAppModelProxy>();
		// Only aika_02 exists for aika, so the requested costume falls back to it. An unknown name
		// falls back to akari_01.
		proxy.Load("aika", 5, 9, 1);
		Engine.Wait(0.2f);
		Assert.StartsWith("aika_02_idle_", Last);
		proxy.Load("nobody", 42, 1, 1);
		Engine.Wait(0.2f);
		Assert.StartsWith("akari_01_idle_", Last);
	}

	[Fact]
	public void SpriteAndTextureCharactersShowARandomHomeLineWithItsPictureAndVoice()
	{
		StartServer();
		var lines = new List<CMessageInformation>();
		for (int i = 0; i < 3; i++)
		{
			// Three home lines, each with a voice file under live2d/akari/sounds, are saved with
			// ES2 under the HomeSceneMessageInformation key for the standing characters to pick
			// from.
			lines.Add(new CMessageInformation { message = "home line " + i, message_id = i, voice_file_name = "msg_" + i + ".mp3",
				assetbundle_name = "texture/home/character/pic_" + i, asset_name = "pic_" + i, version = 1 });
			Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "live2d/akari/sounds"));
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "live2d/akari/sounds/msg_" + i + ".mp3"), "");
		}
		ES2.Save(lines, SaveKey.Id.HomeSceneMessageInformation.ToString());
		UnityEngine.SceneManagement.SceneManager.LoadScene("HomeScene");
		// The Live2D canvas is turned off so only the sprite controller runs.
		GameObject.Find("Live2D_Canvas").SetActive(false);
		var sprite = new GameObject("SpriteCharacter");
		sprite.AddComponent<UISprite>();
		sprite.AddComponent<CStandingCharacterUISpriteController>();
		Engine.Wait(0.5f);
		// At 0.5 s the sprite still shows pic_0. A second later one random line has played, and
		// its number is read from the voice name msg_N by skipping its first four characters.
		Assert.Equal("pic_0", sprite.GetComponent<UISprite>().spriteName);
		Engine.Wait(1f);
		int no = int.Parse(AudioSource.played.Single().Substring(4));
		Assert.Equal("pic_" + no, sprite.GetComponent<UISprite>().spriteName);
		Assert.Equal("pic_" + no, sprite.GetComponent<UISprite>().atlas.name);
		Assert.True(Engine.RunUntil(() => Bubble == "home line " + no, 2f));

		sprite.SetActive(false);
		var texture = new GameObject("TextureCharacter").AddComponent<UITexture>();
		texture.gameObject.AddComponent<CStandingUITextureCharacterController>();
		// The texture controller picks its own line, so a second voice is recorded and its number
		// must match the texture's name.
		Engine.Wait(4f);
		Assert.Equal(2, AudioSource.played.Count);
		no = int.Parse(AudioSource.played.Last().Substring(4));
		Assert.Equal("pic_" + no, texture.mainTexture.name);
		Assert.Contains("TextureCharacter {pic_" + no + "}", Run("show TextureCharacter"));
	}

	[Fact]
	public void InTheProfileSceneTheTextureCharacterShowsItsResourcePictureAndTheSpriteStaysAsItWas()
	{
		// In ProfileScene the texture shows the resource picture ch02, and the sprite gets no
		// texture and raises no exception.
		UnityEngine.SceneManagement.SceneManager.LoadScene("ProfileScene");
		var sprite = new GameObject("SpriteCharacter").AddComponent<UISprite>();
		sprite.gameObject.AddComponent<CStandingCharacterUISpriteController>();
		var texture = new GameObject("TextureCharacter").AddComponent<UITexture>();
		texture.gameObject.AddComponent<CStandingUITextureCharacterController>();
		Engine.Frame();
		Assert.Null(sprite.mainTexture);
		Assert.Empty(Engine.Exceptions);
		Assert.Equal("ch02", texture.mainTexture.name);
	}
}
