// リクエストパラメータ
public class RequestStageContinueParams : BaseRequestParams
{
	public RequestStageContinueParams()
	{
	}

	/// <summary>
	/// StageContinueAPI.Send copies both fields from the stored StageContinueParams.
	/// </summary>
	public int continue_type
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
