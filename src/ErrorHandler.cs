using System;

/// <summary>
/// Returns to the title after an error, its dialog and loading gauge closed, and stops a process
/// whose data is missing.
/// </summary>
public static class ErrorHandler
{
	public static void MoveStart()
	{
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
		SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.CloseNowLoadingGauge();
		SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.RecoveryError();
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.TitleScene);
	}

	/// <summary>When the target fails the check, shows the message with onFail and stops the caller.</summary>
	public static void Assert(Func<object, bool> validator, object target, EventDelegate.Callback onFail, string message)
	{
		if (!validator(target))
		{
			NetworkErrorHandler.Error(message, onFail);
			throw new InvalidOperationException(message);
		}
	}
}
