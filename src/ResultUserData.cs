/*
 * The player's state after a stage, carried as StageEnd.user_data, which
 * StageResultController.OnSucceed uses to update the local user's level, experience, gold and
 * energy cap before saving.
 */
using System;

public class ResultUserData
{
	public ResultUserData()
	{
	}

	// ユーザーID
	public int user_id
	{
		get;
		set;
	}

	// ユーザーレベル
	public int level
	{
		get;
		set;
	}

	// ユーザー経験値
	public int user_exp
	{
		get;
		set;
	}

	// 現在のスタミナ
	public int energy
	{
		get;
		set;
	}

	// スタミナの回復タイムスタンプ(秒)
	public String energy_recovery_time
	{
		get;
		set;
	}

	// 所持ゴールド
	public int gold
	{
		get;
		set;
	}

	// ネクストレベルステータス
	public NextLevelData next_level_data
	{
		get;
		set;
	}

	// ユーザー経験値(加算後)
	public int user_exp_after
	{
		get;
		set;
	}

	// スタミナ上限値
	public int max_energy
	{
		get;
		set;
	}

	// 獲得ゴールド
	public int plus_gold
	{
		get;
		set;
	}

	// レベルアップの有無
	public int level_up
	{
		get;
		set;
	}

	// 表示用の経験値
	public int display_exp
	{
		get;
		set;
	}

	// 表示用の次レベル必要経験値
	public int display_next_lv_exp
	{
		get;
		set;
	}

	// 上昇したスタミナ上限
	public int additional_energy
	{
		// OnSucceed overwrites this with max_energy minus the local GetEnergyMax() value, e.g. 120
		// − 100 gives 20.
		get;
		set;
	}
}
