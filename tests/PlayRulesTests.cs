/*
 * Builds the rhythm scene's objects with a chart made in the test, then checks judging, combo,
 * score, HP, barriers, holds, swipes and skills through StageData. Play fills a SongInfo at two
 * beats a second, hands it to MusicManager, resets the sound, stage data and seeker in that order,
 * and starts the song. At runs the engine to a beat, and presses and releases go to the lanes' tap
 * areas. StageData is static, so Dispose resets it after the base teardown to keep counts out of
 * the next test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The play rules on the rhythm scene's managers, with a chart of their own at 2 beats a second.</summary>
public class PlayRulesTests : GameTest
{
	/// <summary>
	/// Set by Play and read by At, so At only works after Play.
	/// </summary>
	MusicManager music;

	/// <summary>Builds the scene and starts the chart: each note is "beat line gesture [group elegant good]".</summary>
	void Play(params string[] notes)
	{
		Host.Scenes.RhythmObjects();
		var info = new SongInfo { beatPerSecond = 2f, beatPerBar = 4f };
		// Beat timing is parsed with the invariant culture; each note is worth 100 points.
		foreach (string[] n in notes.Select(n => n.Split(' ')))
			info.onBeatActionSequence.Add(new OnBeatActionInfo
			{
				beatTiming = float.Parse(n[0], System.Globalization.CultureInfo.InvariantCulture),
				beatLine = PlayerAction.ConvertStringToLineEnum(n[1]),
				beatGesture = PlayerAction.ConvertStringToGestureEnum(n[2]),
				beatPoint = 100f,
				optionParamString1 = n.Length > 3 ? n[3] : "",
				optionParamFloat1 = n.Length > 4 ? float.Parse(n[4]) : 0f,
				optionParamFloat2 = n.Length > 5 ? float.Parse(n[5]) : 0f,
			});
		music = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		music.CurrentSongInfo = info;
		// A 30-second clip at two beats a second lasts 60 beats, well past the latest note here,
		// at beat 20.
		music.SetMusic(AudioClip.Create("song", 30f));
		Engine.Frame();
		GameObject.Find("Connecter").GetComponent<SEManagerConnecter>().Init();
		StageData.ResetStageData();
		// Stage data is reset here, so any StageData value a test sets must come after Play.
		StageData.MaxHP = StageData.HP = 1000f;
		GameObject.Find("SeekerManager").GetComponent<SeekerManager>().BeginSequence();
		music.PlayMusicFromStart();
	}

	/// <summary>
	/// RunUntil returns false if the beat is never reached, which fails the test instead of
	/// hanging.
	/// </summary>
	void At(float beat) { Assert.True(Engine.RunUntil(() => music.BeatCountFromStart >= beat)); }

	void Swipe(string from, string to)
	{
		Run("press " + from + "TapArea");
		Run("release " + to + "TapArea");
	}

	public override void Dispose()
	{
		base.Dispose();
		StageData.ResetStageData();
	}

	[Fact]
	public void TapsAreJudgedByTheirDistanceInBeats()
	{
		// Traced: presses 0, 0.2 and 0.4 beats late give ELEGANT, GOOD and BAD. The note at 8 is
		// never played and misses. The press at 9.6, 0.4 early, is a BAD for the note at 10.
		Play("2 FA TAP", "4 FA TAP", "6 FB TAP", "8 FC TAP", "10 FC TAP");
		At(2f); Run("press FATapArea");
		At(4.2f); Run("press FATapArea");
		At(6.4f); Run("press FBTapArea");
		At(9.6f); Run("press FCTapArea"); // early: a BAD for the note at 10
		Assert.Equal(1, StageData.MissCount); // the note at 8 passed its window unplayed
		At(10.6f);
		Assert.Equal(new[] { 1, 1, 2, 1 }, new[] { StageData.ElegantCount, StageData.GoodCount, StageData.BadCount, StageData.MissCount });
		// A BAD keeps the combo, so the first three notes make 3. The miss breaks it, and the last
		// BAD starts it again at 1.
		Assert.Equal(3, StageData.MaxCombo);
		Assert.Equal(1, StageData.CurrentCombo);
		// The judgements score 100, 70 and 30 for each BAD, 230 in all; HP drops from 1000 to 800.
		Assert.Equal(100 + 70 + 30 + 30, StageData.PartyScore);
		Assert.Equal(800f, StageData.HP);
		Assert.Contains("BAD SCORE 230 HP 800/1000", Run("show PlayingGUIManager"));
	}

	/// <summary>
	/// Barrier 1 lifts the 0.2-beat GOOD to ELEGANT and leaves the 0.4-beat BAD. Barrier 2 lifts
	/// that BAD too, and the unplayed note at 6 misses either way.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 1)]
	[InlineData(2, 2, 0)]
	public void BarriersLiftGoodAndBad(int barrier, int elegant, int bad)
	{
		Play("2 FA TAP", "4 FA TAP", "6 FA TAP");
		StageData.BarrierType = barrier;
		At(2.2f); Run("press FATapArea");
		At(4.4f); Run("press FATapArea");
		At(6.6f);
		Assert.Equal(new[] { elegant, 0, bad, 1 }, new[] { StageData.ElegantCount, StageData.GoodCount, StageData.BadCount, StageData.MissCount });
	}

	[Fact]
	public void SwipesAreCountedOnTheirGroupLane()
	{
		// The swipes are charted on FD and FE, but the fourth field names the lane they are played
		// on, FB or FC. Each chain runs start, middle and end.
		Play("2 FD SWIPE_START FB", "2.5 FD SWIPE FB", "3 FD SWIPE_END FB 3 2",
			"5 FD SWIPE_START FB", "5.5 FD SWIPE FB", "6 FD SWIPE_END FB 3 2",
			"8 FE SWIPE_START FC", "8.5 FE SWIPE FC", "9 FE SWIPE_END FC 3 2");
		// The first chain is swiped at all three beats, the second only from 5.6, and the third
		// not at all. The totals give each chain one judgement: one ELEGANT, one GOOD, one MISS,
		// and SwipeNoteCount 3.
		At(2f); Swipe("FA", "FB");
		At(2.5f); Swipe("FB", "FA");
		At(3f); Swipe("FA", "FB");
		At(5.6f); Swipe("FA", "FB");
		At(6f); Swipe("FB", "FA");
		At(9.6f);
		Assert.Equal(new[] { 1, 1, 0, 1 }, new[] { StageData.ElegantCount, StageData.GoodCount, StageData.BadCount, StageData.MissCount });
		Assert.Equal(3, StageData.SwipeNoteCount);
	}

	[Fact]
	public void HoldsPairTheirDownAndUp()
	{
		// Traced: FA pressed and released on beat gives two ELEGANT. FB is never pressed, and its
		// missed DOWN also misses its UP. FC is pressed on time but let go a beat early, giving
		// one ELEGANT and one MISS. That makes 3 ELEGANT, 3 MISS and 6 hold notes.
		Play("2 FA DOWN", "4 FA UP", "6 FB DOWN", "8 FB UP", "10 FC DOWN", "12 FC UP");
		At(2f); Run("press FATapArea");
		Assert.Contains(LineEnum.FA, GameObject.Find("PlayingGUIManager").GetComponent<PlayingGUIManager>().downEffectLines);
		Assert.Contains("SUSPEND_LOOP_START", AudioSource.played);
		At(4f); Run("release FATapArea");
		Assert.Equal(2, StageData.ElegantCount);
		At(6.6f);
		Assert.Equal(2, StageData.MissCount); // a missed hold start misses its end too
		At(10f); Run("press FCTapArea");
		At(11f); Run("release FCTapArea");
		At(12.6f);
		Assert.Equal(new[] { 3, 3, 6 }, new[] { StageData.ElegantCount, StageData.MissCount, StageData.SuspendNoteCount });
	}

	[Fact]
	public void AMissedHoldStartWhoseEndWasPlayedLeavesTheLanesNextNote()
	{
		// The DOWN at 2 is never pressed and misses, and the on-time release at 2.25 still scores
		// ELEGANT. The tap at 6 must then be judged as its own note, not held by the broken pair.
		Play("2 FA DOWN", "2.25 FA UP", "6 FA TAP");
		At(2.25f); Run("release FATapArea");
		At(6f); Run("press FATapArea");
		At(6.6f);
		Assert.Equal(new[] { 2, 1 }, new[] { StageData.ElegantCount, StageData.MissCount });
	}

	/// <summary>
	/// Each skill here fires on notes under a 100% condition. The parameter becomes the bonus as a
	/// fraction: 10 gives 0.1 and 20 gives 0.2.
	/// </summary>
	static Skill NewSkill(int member, Skill_Detail detail, float priority, float parameter = 20f)
	{
		return new Skill(member, new SkillContent((int)Skill_Trigger.Notes, 1f), new SkillContent((int)Skill_Condition.Probability, 100f),
			new SkillContent((int)detail, parameter), 1f, priority);
	}

	[Theory]
	[InlineData(Skill_Detail.TapPowerUp, 1, Skill_Detail.TapPowerUp, 2, "1 2")]
	[InlineData(Skill_Detail.TapPowerUp, 2, Skill_Detail.TapPowerUp, 2, "1")]
	[InlineData(Skill_Detail.APBarrier, 1, Skill_Detail.DamageBarrier, 1, "1")]
	[InlineData(Skill_Detail.DamageBarrier, 1, Skill_Detail.APBarrier, 1, "1 2")]
	[InlineData(Skill_Detail.ElegantComboAdditionEffect, 1, Skill_Detail.GoodComboAdditionEffect, 1, "1 2")]
	[InlineData(Skill_Detail.GoodComboAdditionEffect, 1, Skill_Detail.ElegantComboAdditionEffect, 1, "1")]
	public void SkillsClashByKindAndPriority(Skill_Detail first, int firstPriority, Skill_Detail second, int secondPriority, string fired)
	{
		Play("20 FA TAP");
		SkillManager skills = GameObject.Find("SkillManager").GetComponent<SkillManager>();
		skills.AddSkill(NewSkill(1, first, firstPriority, 10f));
		skills.AddSkill(NewSkill(2, second, secondPriority));
		StageData.TotalNoteCount = 1;
		Engine.Frame();
		Skill_Detail last = fired == "1" ? first : second;
		float expected = fired == "1" ? 0.1f : 0.2f;
		Assert.Equal(last == Skill_Detail.TapPowerUp ? expected : 0f, StageData.BonusParameter);
		Assert.Equal(last == Skill_Detail.APBarrier ? 2 : last == Skill_Detail.DamageBarrier ? 1 : 0, StageData.BarrierType);
		Assert.Equal(last == Skill_Detail.ElegantComboAdditionEffect ? expected : 0f, StageData.ElegantBonusParameter);
		Assert.Equal(last == Skill_Detail.GoodComboAdditionEffect ? expected : 0f, StageData.GoodBonusParameter);
		Engine.Wait(1.1f);
		// After 1.1 s every effect is back to 0, so none outlasts that here.
		Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { StageData.BonusParameter, StageData.BarrierType, StageData.ElegantBonusParameter, StageData.GoodBonusParameter });
	}

	/// <summary>
	/// Only exact upper-case names map; an unknown lane, a lower-case gesture and null all give
	/// NONE without throwing.
	/// </summary>
	[Theory]
	[InlineData("FA", LineEnum.FA, "TAP", GestureEnum.TAP)]
	[InlineData("TF", LineEnum.NONE, "tap", GestureEnum.NONE)]
	[InlineData(null, LineEnum.NONE, null, GestureEnum.NONE)]
	public void ChartStringsBecomeEnums(string line, LineEnum lineEnum, string gesture, GestureEnum gestureEnum)
	{
		Assert.Equal(lineEnum, PlayerAction.ConvertStringToLineEnum(line));
		Assert.Equal(gestureEnum, PlayerAction.ConvertStringToGestureEnum(gesture));
	}

	[Fact]
	public void TapAreasExpectTheNextGestureOfTheirLane()
	{
		Play("2 FA TAP", "3 FB DOWN", "4 SA PUT", "5 FB UP", "6 TC SWIPE_END");
		TapAreaManager areas = GameObject.Find("TapAreaManager").GetComponent<TapAreaManager>();
		FieldInfo current = typeof(TapAreaManager).GetField("currentTapAreaStatus", BindingFlags.NonPublic | BindingFlags.Instance);
		// currentTapAreaStatus is private, so its nine lane fields are read by reflection, in the
		// order written in the string.
		System.Func<string> status = () =>
		{
			object s = current.GetValue(areas);
			return string.Join(" ", "FA FB FC SA SB SC TA TB TC".Split(' ').Select(f => s.GetType().GetField(f).GetValue(s)));
		};
		// Before any note, each lane expects its first charted gesture, and a lane with none
		// expects TAP. Once FB's DOWN is pressed, FB expects its UP.
		At(1f);
		Assert.Equal("TAP DOWN TAP PUT TAP TAP TAP TAP SWIPE_END", status());
		At(3f); Run("press FBTapArea");
		Engine.Frame();
		Assert.Equal("TAP UP TAP PUT TAP TAP TAP TAP SWIPE_END", status());
	}
}
