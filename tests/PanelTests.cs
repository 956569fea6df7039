/*
 * Tests PanelManager over panels made at run time, each a GameObject with a UIPanel and a
 * BasePanelController subclass. Scene sets the manager's private panelControllers list by
 * reflection, then adds a BaseInitializer. The tests follow opening and closing through host
 * commands and direct calls, checking GameState's openPanel and panelState, fades, an exclusive
 * pair and panels added later.
 */
using System.Collections.Generic;
using System.Reflection;
using com.solvedex.harvest;
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
	/// <summary>
	/// Records each hook with the panel state at the time; the first test shows OpenPanel runs at
	/// StartOpen and ClosePanel at StartClose.
	/// </summary>
	public class ListPanelController : BasePanelController
	{
		public List<string> calls = new List<string>();
		protected override void Init() { calls.Add("Init"); }
		protected override void OpenPanel() { calls.Add("Open " + GameManager.Instance.state.panelState); }
		protected override void ClosePanel() { calls.Add("Close " + GameManager.Instance.state.panelState); }
	}
	/// <summary>
	/// These empty subclasses exist only to give distinct types for the manager's generic Open,
	/// Close, Get and IsOpen.
	/// </summary>
	public class FadePanelController : BasePanelController { }
	public class DetailPanelController : BasePanelController { }
	public class FormationPanelController : BasePanelController { }

	static T Panel<T>(string name) where T : BasePanelController
	{
		var go = new GameObject(name);
		go.AddComponent<UIPanel>();
		return go.AddComponent<T>();
	}

	/// <summary>A scene with a panel manager over these panels, started by the BaseInitializer.</summary>
	static PanelManager Scene(params BasePanelController[] panels)
	{
		var manager = new GameObject("PanelManager").AddComponent<PanelManager>();
		// panelControllers is private, so reflection writes the given panels straight into it, in
		// the order passed.
		typeof(PanelManager).GetField("panelControllers", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, new List<BasePanelController>(panels));
		// The initializer is added after the list is set, so the panel list is already in place
		// when it starts the scene.
		new GameObject("Initializer").AddComponent<BaseInitializer>();
		return manager;
	}

	static GameState State { get { return GameManager.Instance.state; } }

	[Fact]
	public void PanelsOpenAndCloseWithAndWithoutFade()
	{
		ListPanelController list = Panel<ListPanelController>("ListPanel");
		FadePanelController fade = Panel<FadePanelController>("FadePanel");
		PanelManager manager = Scene(list, fade);
		Assert.DoesNotContain("ListPanel", Run("show"));

		Run("open ListPanelController");
		Assert.Contains("ListPanel", Run("show"));
		// After an open, panelState is EndOpen and openPanel holds the panel object's name; after
		// closing, openPanel is empty and panelState is EndClose.
		Assert.True(manager.IsOpen<ListPanelController>());
		Assert.Equal("ListPanel", State.openPanel);
		Assert.Equal(GameState.PanelState.EndOpen, State.panelState);

		Run("close ListPanelController");
		Assert.False(list.gameObject.activeSelf);
		Assert.Equal("", State.openPanel);
		Assert.Equal(GameState.PanelState.EndClose, State.panelState);
		Assert.Equal(new[] { "Init", "Open StartOpen", "Close StartClose" }, list.calls);

		Run("open FadePanelController fade");
		UIPanel view = fade.GetComponent<UIPanel>();
		Assert.True(fade.gameObject.activeSelf);
		Assert.Equal("FadePanel", State.openPanel);
		// A fade open starts with alpha near 0 and reaches 1 within a second. CloseAll fades it
		// back to 0 while isActive still reports the panel active.
		Assert.InRange(view.alpha, 0f, 0.1f);
		Run("wait 1");
		Assert.Equal(1f, view.alpha, 3);

		manager.CloseAll();
		Run("wait 1");
		Assert.True(manager.isActive<FadePanelController>());
		Assert.Equal(0f, view.alpha, 3);
	}

	[Fact]
	public void AnExclusivePairNeverStandsOpenTogether()
	{
		// Opening the detail panel while the formation panel is open is ignored, and openPanel
		// stays on formation. Once formation is closed, detail opens.
		PanelManager manager = Scene(Panel<DetailPanelController>("CharactorDetailPanel"), Panel<FormationPanelController>("FormationPanel"));
		Run("open FormationPanelController");
		Run("open DetailPanelController");
		Assert.False(manager.IsOpen<DetailPanelController>());
		Assert.Equal("FormationPanel", State.openPanel);

		Run("close FormationPanelController");
		Run("open DetailPanelController");
		Assert.True(manager.IsOpen<DetailPanelController>());
	}

	[Fact]
	public void PanelsAddedAtRunTimeAndUnknownTypes()
	{
		PanelManager manager = Scene(Panel<ListPanelController>("ListPanel"));
		// A type with no registered panel gives null and closed, and Open on it leaves openPanel
		// empty.
		Assert.Null(manager.Get<FadePanelController>());
		Assert.False(manager.IsOpen<FadePanelController>());
		manager.Open<FadePanelController>();
		Assert.Equal("", State.openPanel);

		FadePanelController first = Panel<FadePanelController>("First"), second = Panel<FadePanelController>("Second");
		// AddPanel keeps the panel already registered for a type and returns it; AddOverridePanel
		// replaces it with the new one and returns that.
		Assert.Same(first, manager.AddPanel(first));
		Assert.Same(first, manager.AddPanel(second));
		Assert.Same(second, manager.AddOverridePanel(second));
		// Second is deactivated first, and Open still opens it, so openPanel becomes "Second".
		second.gameObject.SetActive(false);
		manager.Open<FadePanelController>();
		Assert.Equal("Second", State.openPanel);
	}

	[Fact]
	public void InitRunsOnEveryOpenWhileNotMarkedInited()
	{
		ListPanelController list = Panel<ListPanelController>("ListPanel");
		PanelManager manager = Scene(list);
		// Traced: the direct Open, the first manager Open and the reopen after Close each run
		// Init, three in all, because nothing marks the panel inited.
		list.Open(1);
		Assert.Equal("Init", list.calls[0]);
		manager.Open<ListPanelController>();
		manager.Close<ListPanelController>();
		manager.Open<ListPanelController>();
		Assert.Equal(3, list.calls.FindAll(c => c == "Init").Count);
	}
}
