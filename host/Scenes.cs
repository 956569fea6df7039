// The scene setups: what each Unity scene would hold, built as root objects with the game's components
// on them. Each setup makes the objects the scene's scripts look up, and nothing else.
using System;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		public static void Register()
		{
			Engine.SceneSetups["TitleScene"] = Title;
			Engine.SceneSetups["HomeScene"] = Home;
			Engine.SceneSetups["StageResultScene"] = StageResult;
			Engine.SceneSetups["ChooseStageScene"] = ChooseStage;
			Engine.SceneSetups["DownLoadSample"] = DownLoadSample;
			Engine.SceneSetups["RhythmScene"] = Rhythm;
			Engine.SceneSetups["CardScene"] = Card;
			Engine.SceneSetups["ProfileScene"] = Engine.SceneSetups["FriendScene"] = TwoDCharacters;
		}

		static GameObject Add(string path, params Type[] components)
		{
			GameObject parent = null, go = null;
			foreach (string name in path.Split('/'))
			{
				Transform found = parent == null ? null : parent.transform.Find(name);
				if (parent == null) found = GameObject.Find("/" + name)?.transform;
				go = found != null ? found.gameObject : new GameObject(name);
				if (found == null && parent != null) go.transform.SetParent(parent.transform, false);
				parent = go;
			}
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		static void Home()
		{
			PanelManager panels = Add("UI Root/PanelManager", typeof(PanelManager)).GetComponent<PanelManager>();
			Panels(panels, "Prefabs/Character/CharactorDetailPanel", "Prefabs/Costume/CostumeChangePanel",
				"Prefabs/Card/CardInfo/CardInfoPanel", "Prefabs/Card/LimitBreak/LimitBreakPanel", "Prefabs/Card/PowerUp/PowerUpPanel",
				"Prefabs/Card/SkillUp/SkillUpPanel", "Prefabs/Card/CardSell/CardSellPanel", "Prefabs/Home/LoginBonusPanel",
				"Prefabs/CharacterList/Formation/FormationPanel");
			Add("Initializer", typeof(BaseInitializer));
			HomeDownloads();
			HomeCharacter();
		}

		/// <summary>The home character (the user's main character, loaded once the login bonus is through), its voice and speech bubble, and the home widgets around it.</summary>
		static void HomeCharacter()
		{
			Add("CharacterManager", typeof(CharacterManager));
			Add("HomeInputManager", typeof(HomeInputManager));
			Add("L2DSoundUtil", typeof(AudioSource), typeof(GameCharacterVoiceManager));
			Add("Live2D_Canvas", typeof(AudioSource), typeof(LAppModelProxy));
			Add("UI Root/CharacterMessageWindow", typeof(CStandingCharacterMessageWindow));
			Add("UI Root/CharacterMessageWindow/TextureMsg", typeof(UITexture));
			Add("UI Root/CharacterMessageWindow/LabelMsg", typeof(UILabel));
			var home = Add("UI Root/Home", typeof(HomeController)).GetComponent<HomeController>();
			home.menuBtnGrp = Add("UI Root/Home/MenuBtnGrp");
			home.newsBtnGrp = Add("UI Root/Home/NewsBtnGrp");
			home.grayScreen = Add("UI Root/Home/GrayScreen", typeof(GrayScreenTap));
			foreach (GameObject go in new[] { home.menuBtnGrp, home.newsBtnGrp, home.grayScreen }) go.SetActive(false);
			Add("UI Root/Home/BtnMenu", typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(home.OnClickMenu));
			Add("UI Root/Home/BtnNews", typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(home.OnClickNews));
			var allMenu = Add("UI Root/AllMenu", typeof(AllMenuController), typeof(AllMenuPanel)).GetComponent<AllMenuPanel>();
			allMenu.cardConnect = Add("UI Root/AllMenu/CardConnect");
			allMenu.cardConnect.SetActive(false);
			Add("UI Root/AllMenu/BtnCardConnect", typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(allMenu.ShowCardConnect));
			Add("UI Root/AllMenu/GrayScreen", typeof(GrayScreenTapForAllMenu));
		}

		/// <summary>HomeScene with the 2D sprite and texture characters in place of the Live2D one (the host's `2d` start option).</summary>
		public static void Home2D()
		{
			Home();
			GameObject.Find("Live2D_Canvas").SetActive(false);
			TwoDCharacters();
		}

		/// <summary>The 2D characters: the main character as a UISprite and as a UITexture, each with its controller.</summary>
		static void TwoDCharacters()
		{
			Add("SpriteCharacter", typeof(UISprite), typeof(CStandingCharacterUISpriteController));
			Add("TextureCharacter", typeof(UITexture), typeof(CStandingUITextureCharacterController));
		}

		/// <summary>What the login bonus panel's downloads use: DownLoadUtil, and the sheet that blocks input while they run.</summary>
		static void HomeDownloads()
		{
			Add("DownLoadUtil", typeof(DownLoadUtil));
			Add("UI Root/InputBlockSheet");
		}

		/// <summary>The download sample: DownLoadUtil, the Text it reports on, and a button for each of DownLoadSample's actions and DownLoadLive2d.Execute.</summary>
		static void DownLoadSample()
		{
			Add("DownLoadUtil", typeof(DownLoadUtil));
			Add("Text", typeof(UnityEngine.UI.Text));
			GameObject sample = Add("DownLoadSample", typeof(global::DownLoadSample), typeof(DownLoadLive2d));
			var s = sample.GetComponent<global::DownLoadSample>();
			foreach (var (name, action) in new (string, EventDelegate.Callback)[] { ("BtnDownload", s.DownloadFile), ("BtnUnzip", s.UnzipFile), ("BtnDelete", s.DeleteFile), ("BtnLive2d", sample.GetComponent<DownLoadLive2d>().Execute) })
			{
				Add("DownLoadSample/" + name, typeof(UIButton)).GetComponent<UIButton>().onClick.Add(new EventDelegate(action));
			}
		}

		/// <summary>Instantiates the panel views under UI Root and registers them with the scene's panel manager.</summary>
		static void Panels(PanelManager manager, params string[] views)
		{
			var list = new System.Collections.Generic.List<BasePanelController>();
			foreach (string view in views)
			{
				GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(view));
				go.name = go.name.Replace("(Clone)", "");
				go.transform.SetParent(manager.transform.parent, false);
				list.Add(go.GetComponent<BasePanelController>());
			}
			typeof(PanelManager).GetField("panelControllers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(manager, list);
		}

		static void Title()
		{
			if (GameObject.Find("VersionCheck") == null) Add("VersionCheck", typeof(VersionCheck));
			Add("Initializer", typeof(BaseInitializer));
			Add("UI Root/TitlePanel/TitleComponent/BtnRecoveryResource", typeof(com.solvedex.harvest.ui.Button));
			Add("UI Root/TitlePanel/TitleComponent/BtnDataTransfer", typeof(com.solvedex.harvest.ui.Button));
			Add("UI Root/TitlePanel", typeof(TitleInputHandler), typeof(TitleController));
			Add("Text", typeof(UnityEngine.UI.Text));
			GameObject key = Add("InputKey", typeof(SampleInputKey), typeof(UIButton));
			key.GetComponent<UIButton>().onClick.Add(new EventDelegate(key.GetComponent<SampleInputKey>().InputKey));
		}

		/// <summary>The rhythm scene: its objects and the phase machine, which plays the saved stage start.</summary>
		static void Rhythm()
		{
			RhythmObjects();
			Add("PhaseManager", typeof(PhaseManager)).GetComponent<PhaseManager>().PauseDialogPrefab = Resources.Load<GameObject>("Prefabs/Rhythm/PauseDialog");
		}

		/// <summary>
		/// The rhythm scene's managers and screen, without the phase machine. The managers update in
		/// this order: music, input, seekers, then scoring and skills.
		/// </summary>
		public static void RhythmObjects()
		{
			Add("RhythmManager", typeof(RhythmInitializer));
			Add("MusicManager", typeof(MusicManager));
			Add("InputManager", typeof(InputManager));
			Add("SeekerManager", typeof(SeekerManager));
			Add("ScoringManager", typeof(ScoringManager));
			Add("SkillManager", typeof(SkillManager));
			Add("TapAreaManager", typeof(TapAreaManager));
			Add("Connecter", typeof(SEManagerConnecter));
			Add("ParticleManager", typeof(ParticleManager));
			Add("PlayingGUIManager", typeof(UnityEngine.UI.Text), typeof(PlayingGUIManager));
			Add("Canvas/StageBackground", typeof(UnityEngine.UI.Image));
			foreach (string key in new[] { "First", "Second", "Third" }) Add("Canvas/" + key + "CharacterKey", typeof(UnityEngine.UI.Image));
			foreach (string lane in new[] { "FA", "FB", "FC", "SA", "SB", "SC", "TA", "TB", "TC" }) Add("Canvas/" + lane + "TapArea");
			Add("Canvas/ImageHierarchy");
			Add("Canvas/ComboNumberBase", typeof(UnityEngine.UI.Text), typeof(ComboNumberController));
			Add("Canvas/OpeningTitle", typeof(UnityEngine.UI.Text), typeof(OpeningTitleController));
			Add("Canvas/TapHereText", typeof(UnityEngine.UI.Text));
			Add("Canvas/BlackCurtain", typeof(UnityEngine.UI.Image), typeof(BlackCurtainController));
			Add("Canvas/PauseButton", typeof(PauseButton));
		}

		/// <summary>The stage select: the song select panel under UI Root beside the main bar's scene name.</summary>
		static void ChooseStage()
		{
			Add("Initializer", typeof(BaseInitializer));
			Add("BackGround", typeof(UITexture));
			Add("RemainingTimeCounter", typeof(RemainingTimeCounter));
			Add("UI Root/MainBarPanel/SceneName", typeof(UISprite)).SetActive(false);
			GameObject panel = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Stage/MusicSelect/MusicSelectPanel"));
			panel.name = "MusicSelectPanel";
			panel.transform.SetParent(GameObject.Find("UI Root").transform, false);
		}

		/// <summary>The result panel, shown as the scene starts, and the level-up panel that its taps open.</summary>
		static void StageResult()
		{
			PanelManager panels = Add("UI Root/PanelManager", typeof(PanelManager)).GetComponent<PanelManager>();
			Panels(panels, "Prefabs/StageResult/StageResultLevelUpPanel");
			GameObject result = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/StageResult/StageResultSuccessPanel"));
			result.name = "StageResultSuccessPanel";
			result.transform.SetParent(panels.transform.parent, false);
			Add("Initializer", typeof(BaseInitializer));
		}

		/// <summary>
		/// A card screen stand-in: the user's cards in a CardList, and the card set, card detail and
		/// sort panels.
		/// </summary>
		static void Card()
		{
			Add("UI Root/MainBarPanel/SceneName", typeof(UILabel));
			PanelManager panels = Add("UI Root/PanelManager", typeof(PanelManager)).GetComponent<PanelManager>();
			Panels(panels, "Prefabs/Card/CardSet/CardSetPanel", "Prefabs/Card/CardInfo/CardInfoPanel", "Prefabs/Card/CardSort/CardSortPanel");
			GameObject list = UnityEngine.Object.Instantiate((GameObject)Resources.Load("Prefabs/Card/CardList/CardList"), GameObject.Find("/UI Root").transform);
			list.name = "CardList";
			Add("Initializer", typeof(BaseInitializer));
			CardListData data = new CardListData();
			data.list = com.solvedex.harvest.GameManager.Instance.userData.userCard.ConvertAll(c => new CardListParameter(c));
			data.parameter = CardSortParameter.LEVEL;
			CardList cardList = list.GetComponent<CardList>();
			cardList.Init("所持カード", c => CardSelectCode.CanSelect, v => { });
			cardList.SetPanelData(ref data, (i, go) => { }, () => { }, (go, i, v) => { });
		}
	}
}
