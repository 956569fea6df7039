/// <summary>
/// Turns a refused reply into the matching exception, and shows network errors. A refusal without
/// an error message goes on to the screen, which reads the result itself.
/// </summary>
public static class NetworkErrorHandler
{
	public const int RESULT_OK = 0;

	public const int RESULT_MAINTENANCE = 9000;

	public const int RESULT_DATA_TRANSFERRED = 9001;

	public static void Assert(ResponseBodyParams body)
	{
		switch (body.result)
		{
			case RESULT_OK:
				return;
			case RESULT_MAINTENANCE:
				throw new MaintenanceException("ただいまメンテナンス中です。$しばらくお待ちください。");
			case RESULT_DATA_TRANSFERRED:
				throw new DataTransferredException("このデータは別の端末に引き継がれました。$タイトルに戻ります。");
			default:
				if (!string.IsNullOrEmpty(body.error_message))
				{
					throw new NetworkException(body.error_message);
				}
				return;
		}
	}

	/// <summary>Stops a waiting scene load and shows the message; OK runs onOk, or only closes when onOk is null.</summary>
	public static void Error(string message, EventDelegate.Callback onOk)
	{
		SingletonMonoBehaviour<SceneManager>.Instance.Failed();
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogOk(message, onOk);
	}
}
