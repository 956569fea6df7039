/*
 * One entry of StageEnd.attainment_data: an achievement category and rank, plus the reward given
 * as category, item id, count and name.
 */
using System;

public class ResultAttainmentData
{
	public ResultAttainmentData()
	{
	}

	// 成果達成ID
	public int attainment_category_id
	{
		get;
		set;
	}

	// ランク
	public int attainment_rank
	{
		get;
		set;
	}

	// 報酬カテゴリID
	public int present_category_id
	{
		get;
		set;
	}

	// アイテムID
	public int item_id
	{
		get;
		set;
	}

	// 数
	public int num
	{
		get;
		set;
	}

	// アイテム名
	public String item_name
	{
		get;
		set;
	}
}
