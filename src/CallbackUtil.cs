/// <summary>
/// Wires callbacks to NGUI buttons.
/// </summary>
public static class CallbackUtil
{
	/// <summary>The button runs only this callback on click.</summary>
	public static void SetButtonCallBack(UIButton button, EventDelegate.Callback callback)
	{
		EventDelegate.Set(button.onClick, callback);
	}

	/// <summary>The button runs this callback too on click.</summary>
	public static void AddButtonCallBack(UIButton button, EventDelegate.Callback callback)
	{
		EventDelegate.Add(button.onClick, callback);
	}
}
