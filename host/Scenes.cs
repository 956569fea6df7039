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
			Engine.SceneSetups["CardScene"] = Card;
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
			Add("Initializer", typeof(BaseInitializer));
		}

		/// <summary>Puts the panel views under UI Root and lists their controllers in the scene's PanelManager (made when there is none).</summary>
		static void Panels(params string[] views)
		{
			GameObject root = Add("UI Root");
			PanelManager manager = UnityEngine.Object.FindObjectOfType<PanelManager>() ?? Add("UI Root/PanelManager", typeof(PanelManager)).GetComponent<PanelManager>();
			var field = typeof(PanelManager).GetField("panelControllers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			var list = (System.Collections.Generic.List<BasePanelController>)field.GetValue(manager) ?? new System.Collections.Generic.List<BasePanelController>();
			foreach (string view in views)
			{
				GameObject prefab = (GameObject)Resources.Load(view);
				GameObject panel = UnityEngine.Object.Instantiate(prefab, root.transform);
				panel.name = prefab.name;
				list.Add(panel.GetComponent<BasePanelController>());
			}
			field.SetValue(manager, list);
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
	
		/// <summary>
		/// A card screen stand-in: the user's cards in a CardList, and the card set, card detail and
		/// sort panels.
		/// </summary>
		static void Card()
		{
			Add("UI Root/MainBarPanel/SceneName", typeof(UILabel));
			Panels("Prefabs/Card/CardInfo/CardInfoPanel", "Prefabs/Card/CardSort/CardSortPanel");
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
