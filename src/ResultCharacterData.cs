/*
 * Describes one character's experience gain inside StageEnd.character_data, with before and after
 * values for exp and level, separate display values, a job class change flag, and the next level's
 * requirement in CharacterNextLevelData.
 */
using System;

public class ResultCharacterData
{
	public ResultCharacterData()
	{
	}

	// ユーザーキャラクターID
	public int user_character_id
	{
		get;
		set;
	}

	// キャラクターID
	public int character_id
	{
		get;
		set;
	}

	// キャラクター名
	public String character_name
	{
		get;
		set;
	}

	// キャラクター経験値
	public int character_exp
	{
		get;
		set;
	}

	// キャラクターレベル
	public int character_level
	{
		get;
		set;
	}

	// ジョブクラスID
	public int job_class_id
	{
		get;
		set;
	}

	// ジョブクラス名
	public String job_class_name
	{
		get;
		set;
	}

	// キャラクター経験値(加算後)
	public int character_exp_after
	{
		get;
		set;
	}

	// キャラクターレベル(加算後)
	public int after_level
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
	public int display_next_exp
	{
		get;
		set;
	}

	//ジョブクラスUPの有無
	public int job_class_up
	{
		// An int flag rather than a bool, the same shape as ResultUserData.level_up.
		get;
		set;
	}

	// ネクストレベルステータス
	public CharacterNextLevelData next_level_data
	{
		get;
		set;
	}
}

// ネクストレベルステータス
public class CharacterNextLevelData
{
	/// <summary>
	/// The ResultCharacterData constructor leaves next_level_data null until it is assigned.
	/// </summary>
	public CharacterNextLevelData()
	{
	}

	// レベルアップ必要経験値
	public int character_exp
	{
		get;
		set;
	}
}
