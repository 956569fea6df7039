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
			Panels(panels, "Prefabs/Character/CharactorDetailPanel", "Prefabs/Costume/CostumeChangePanel");
			Add("Initializer", typeof(BaseInitializer));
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
	}
}
