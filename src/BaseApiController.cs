using System;

/// <summary>
/// Sends an API and stores its reply; reports success to the scene load that waits for it.
/// </summary>
public class BaseApiController
{
	protected void Succeed(Type api)
	{
		SingletonMonoBehaviour<SceneManager>.Instance.Succeed(api);
	}

	protected EventDelegate.Callback callbackSucceeded;

	protected EventDelegate.Callback callbackFailed;

	public void SetCallbackSucceeded(EventDelegate.Callback callback)
	{
		callbackSucceeded = callback;
	}

	public void SetCallbackFailed(EventDelegate.Callback callback)
	{
		callbackFailed = callback;
	}
}
