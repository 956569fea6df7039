// メモリ保存用
public class StageContinueParams : IMemoryData
{
	/// <summary>
	/// Read by StageContinueAPI.Send and cleared by StageContinueAPIController after either handler
	/// runs.
	/// </summary>
	public int continue_type;

	public int play_id;

	// Successハンドラ
	public StageContinueReceive.Callback callback;

	// Errorハンドラ
	public StageContinueReceive.Callback errorCallback;
}
