using api.response.data;
using UnityEngine;

/// <summary>
/// The stage being played: what was loaded for it, the score, combo and HP, the judgment windows,
/// the active skill effects, and the flags shared by the phase machine and the pause dialog.
/// </summary>
public static class StageData
{
	/// <summary>Judgment windows in beats either side of a note.</summary>
	public const float TimingErrorToleranceElegant = 0.15f;
	public const float TimingErrorToleranceGood = 0.3f;
	public const float TimingErrorToleranceBad = 0.5f;

	/// <summary>The share of the full HP lost on each MISS.</summary>
	public const float MissDamageRate = 0.2f;

	/// <summary>The music_attainment category of the score rewards; its ranks 1 to 4 are C, B, A and S.</summary>
	private const int SCORE_ATTAINMENT_CATEGORY = 1;

	private static readonly float[] judgmentRate = { 1f, 0.7f, 0.3f, 0f };

	/// <summary>Rank r is named as the stage select's LevelButton (r - 1) names it.</summary>
	private static readonly string[] degreeNames = { "", "EASY", "NORMAL", "HARD", "EXPERT", "SPECIAL" };

	// Flags
	public static bool GameClearFlag;
	public static bool GamePauseFlag;
	public static bool HPEmptyFlag;
	public static bool GameEndFlag;
	public static int DebugSeekCount = -1;
	/// <summary>The option's stage effects; set before Initialize and kept by it.</summary>
	public static bool StageEffectEnabled = true;
	public static bool AutoModeFlag;

	// Stage
	public static int StageID;
	public static int MusicID;
	public static string SongTitle = string.Empty;
	public static int StageRank;
	/// <summary>The chart's note count; not the running TotalNoteCount.</summary>
	public static int TotalNote;
	public static float HP;
	public static float MaxHP;
	public static int SRankBorderScore;
	public static int ARankBorderScore;
	public static int BRankBorderScore;
	public static int CRankBorderScore;

	// Score
	public static int ElegantCount;
	public static int GoodCount;
	public static int BadCount;
	public static int MissCount;
	public static int CurrentCombo;
	public static int MaxCombo;
	public static int PartyScore;
	public static int TotalNoteCount;
	public static int TapNoteCount;
	public static int SwipeNoteCount;
	public static int PutNoteCount;
	public static int SuspendNoteCount;

	// Skill effects
	/// <summary>0 none, 1 lifts GOOD to ELEGANT, 2 lifts GOOD and BAD.</summary>
	public static int BarrierType;
	public static float BonusParameter;
	public static bool NoDamageFlag;
	public static bool ComboKeepFlag;
	public static float ElegantBonusParameter;
	public static float GoodBonusParameter;
	public static float SpecialComboRatio;

	/// <summary>Starts the stage from the saved stage start reply.</summary>
	public static void Initialize(MusicStart musicStart)
	{
		ResetStageData();
		MusicStartStageData stage = musicStart.music_data.stage_data;
		StageID = stage.music_stage_id;
		MusicID = stage.music_id;
		StageRank = stage.stage_rank;
		TotalNote = stage.total_note;
		SongTitle = musicStart.music_data.music_data.music_name ?? string.Empty;
		HP = MaxHP = musicStart.hp;
		foreach (MusicAttainment attainment in musicStart.music_attainment)
		{
			if (attainment.attainment_category_id != SCORE_ATTAINMENT_CATEGORY)
			{
				continue;
			}
			switch (attainment.attainment_rank)
			{
				case 1:
					CRankBorderScore = attainment.attainment_num;
					break;
				case 2:
					BRankBorderScore = attainment.attainment_num;
					break;
				case 3:
					ARankBorderScore = attainment.attainment_num;
					break;
				case 4:
					SRankBorderScore = attainment.attainment_num;
					break;
			}
		}
	}

	public static string GetDegreeOfDifficulty()
	{
		return StageRank > 0 && StageRank < degreeNames.Length ? degreeNames[StageRank] : string.Empty;
	}

	/// <summary>
	/// Counts one judged note. A MISS breaks the combo (unless ComboKeepFlag) and takes HP (unless
	/// NoDamageFlag); any other judgment adds to the combo and scores beatPoint times the judgment's
	/// rate and the active bonuses.
	/// </summary>
	public static void CalculateScore(float beatPoint, JudgmentEnum judgment)
	{
		TotalNoteCount++;
		float bonus = 1f + BonusParameter;
		switch (judgment)
		{
			case JudgmentEnum.ELEGANT:
				ElegantCount++;
				bonus += ElegantBonusParameter;
				break;
			case JudgmentEnum.GOOD:
				GoodCount++;
				bonus += GoodBonusParameter;
				break;
			case JudgmentEnum.BAD:
				BadCount++;
				break;
			default:
				MissCount++;
				if (!ComboKeepFlag)
				{
					CurrentCombo = 0;
				}
				if (!NoDamageFlag)
				{
					HP = Mathf.Max(0f, HP - Mathf.Ceil(MaxHP * MissDamageRate));
					HPEmptyFlag = HP <= 0f;
				}
				return;
		}
		CurrentCombo++;
		MaxCombo = Mathf.Max(MaxCombo, CurrentCombo);
		// The special combo effect grows with the combo, up to its full ratio at 100.
		bonus += SpecialComboRatio * Mathf.Min(CurrentCombo, 100) / 100f;
		PartyScore += Mathf.RoundToInt(beatPoint * judgmentRate[(int)judgment] * bonus);
	}

	/// <summary>Counts a processed note by its kind for the skill triggers; unscored marks are not counted.</summary>
	public static void CountNote(GestureEnum gesture)
	{
		switch (gesture)
		{
			case GestureEnum.TAP:
				TapNoteCount++;
				break;
			case GestureEnum.DOWN:
			case GestureEnum.UP:
				SuspendNoteCount++;
				break;
			case GestureEnum.PUT:
				PutNoteCount++;
				break;
			case GestureEnum.SWIPE_END:
				SwipeNoteCount++;
				break;
		}
	}

	public static void AddHP(float hp)
	{
		HP = Mathf.Min(MaxHP, HP + hp);
	}

	/// <summary>Clears everything of the stage; the stage effects option stays.</summary>
	public static void ResetStageData()
	{
		GameClearFlag = GamePauseFlag = HPEmptyFlag = GameEndFlag = AutoModeFlag = false;
		DebugSeekCount = -1;
		StageID = MusicID = StageRank = TotalNote = 0;
		SongTitle = string.Empty;
		HP = MaxHP = 0f;
		SRankBorderScore = ARankBorderScore = BRankBorderScore = CRankBorderScore = 0;
		ElegantCount = GoodCount = BadCount = MissCount = CurrentCombo = MaxCombo = PartyScore = 0;
		TotalNoteCount = TapNoteCount = SwipeNoteCount = PutNoteCount = SuspendNoteCount = 0;
		BarrierType = 0;
		BonusParameter = ElegantBonusParameter = GoodBonusParameter = SpecialComboRatio = 0f;
		NoDamageFlag = ComboKeepFlag = false;
	}
}
