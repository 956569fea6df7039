/*
 * Event message and fever details for StageEnd.event_data; StageResultController.OnSucceed creates
 * missing objects and turns a null message, fever_name or fever_description into an empty string.
 */
using System;

public class ResultEventData
{
	public ResultEventData()
	{
	}

	// メッセージ
	public String message
	{
		get;
		set;
	}

	// フィバー情報
	public ResultFeverData fever
	{
		get;
		set;
	}
}

// フィバー情報
public class ResultFeverData
{
	public ResultFeverData()
	{
	}

	// フィーバータイトル
	public String fever_name
	{
		get;
		set;
	}

	// フィーバーメッセージ
	public String fever_description
	{
		get;
		set;
	}

	// フィーバー終了時間
	public int fever_end_time
	{
		get;
		set;
	}

	// フィーバーレート
	public float fever_rate
	{
		get;
		set;
	}
}
