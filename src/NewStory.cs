/*
 * Holds one story entry from a stage result; StageResultController checks is_new on each entry of
 * unread_story.story_data and copies the flagged ones into StageEnd.new_story.
 */
using System;

public class NewStory
{
	/// <summary>
	/// Every string property starts empty rather than null, while the two ids stay 0 and is_new
	/// stays false until set.
	/// </summary>
	public NewStory()
	{
		character_name = string.Empty;
		family_name = string.Empty;
		nickname = string.Empty;
		last_name = string.Empty;
		nickname_ruby = string.Empty;
		story_name = string.Empty;
		track_name = string.Empty;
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

	// 苗字
	public String family_name
	{
		get;
		set;
	}

	// 新規ストーリー閲覧フラグ
	public Boolean is_new
	{
		get;
		set;
	}

	// 名前
	public String last_name
	{
		get;
		set;
	}

	// 二つ名
	public String nickname
	{
		get;
		set;
	}

	// ふりがな
	public String nickname_ruby
	{
		get;
		set;
	}

	// ストーリーID
	public int story_id
	{
		get;
		set;
	}

	// ストーリー名
	public String story_name
	{
		get;
		set;
	}

	// トラック名
	public String track_name
	{
		get;
		set;
	}
}
