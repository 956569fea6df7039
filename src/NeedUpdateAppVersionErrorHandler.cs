/// <summary>
/// Asks for the app's update, then returns to the title.
/// </summary>
public static class NeedUpdateAppVersionErrorHandler
{
	public static void Error()
	{
		NetworkErrorHandler.Error(StringUtil.ConvertNewLine("新しいバージョンがあります。$アップデートしてください。"), ErrorHandler.MoveStart);
	}
}
