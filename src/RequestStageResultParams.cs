// リクエスト要パラメータ
public class RequestStageResultParams : BaseRequestParams
{
	public RequestStageResultParams()
	{
	}

	/// <summary>
	/// StageResultAPI.Send fills every field from the saved ResultData, e.g. score from partyScore
	/// and combo from maxCombo; perfect_flg is an int here, unlike ResultUserStage's Boolean.
	/// </summary>
	public int music_id
	{
		get;
		set;
	}

	public int stage_id
	{
		get;
		set;
	}

	public int score
	{
		get;
		set;
	}

	public int combo
	{
		get;
		set;
	}

	public int perfect_flg
	{
		get;
		set;
	}

	public int elegant_value
	{
		get;
		set;
	}

	public int good_value
	{
		get;
		set;
	}

	public int bad_value
	{
		get;
		set;
	}

	public int miss_value
	{
		get;
		set;
	}

	public int play_id
	{
		get;
		set;
	}
}
