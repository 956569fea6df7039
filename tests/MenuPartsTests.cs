/*
 * Checks two menu components on bare GameObjects. The page-lamp row is built by Init, relit by
 * SetValue and emptied by DestroyAllData. The scroll sound is driven by host drag commands, and
 * AudioSource.played records each sound name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuPartsTests : GameTest
{
	[Fact]
	public void PageLampsLightTheChosenPage()
	{
		PageLampParent lamps = new GameObject("Lamps").AddComponent<PageLampParent>();
		// The output below shows the arguments as four lamps, the second lit, and sprite depth 3.
		lamps.Init(4, 1, 3);
		Assert.Equal("Lamps\n  PageLamp(Clone) <pagelamp_off>\n  PageLamp(Clone) <pagelamp_on>\n  PageLamp(Clone) <pagelamp_off>\n  PageLamp(Clone) <pagelamp_off>\n", Run("show Lamps").Replace("\r", ""));
		Assert.All(lamps.GetComponentsInChildren<UISprite>(), s => Assert.Equal(3, s.depth));

		lamps.SetValue(3);
		Assert.Equal(new[] { false, false, false, true }, lamps.GetComponentsInChildren<UISprite>().Select(s => s.spriteName == "pagelamp_on"));

		lamps.DestroyAllData();
		Assert.Equal(0, lamps.transform.childCount);
	}

	[Fact]
	public void ScrollingPlaysTheScrollSoundEvery124Units()
	{
		var view = new GameObject("List");
		view.AddComponent<UIPanel>();
		view.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
		PlaySoundOnScroll sound = view.AddComponent<PlaySoundOnScroll>();
		Run("wait 0.1");
		// Clearing after the wait makes the counts below start from zero.
		AudioSource.played.Clear();

		// Traced in 124-unit steps: 100 crosses none; 30 more makes 130 and crosses one, playing
		// one sound; dragging back 130 crosses a step again, so the total is 2.
		Run("drag List 0 100");
		Assert.Empty(AudioSource.played);
		Run("drag List 0 30");
		Assert.Equal(new[] { "SCROLL_NOT_SNAP" }, AudioSource.played);
		Run("drag List 0 -130");
		Assert.Equal(2, AudioSource.played.Count);

		// Muted drags play nothing. After unmuting, a 100-unit drag is still under one step, so
		// the count stays at 2.
		sound.Mute = true;
		Run("drag List 0 500");
		sound.Mute = false;
		Run("drag List 0 100");
		Assert.Equal(2, AudioSource.played.Count);
	}
}
