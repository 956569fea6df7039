/// <summary>
/// Tells that this account moved to another device, then returns to the title.
/// </summary>
public static class DataTransferredErrorHandler
{
	public static void Error(string msg)
	{
		NetworkErrorHandler.Error(msg, ErrorHandler.MoveStart);
	}
}
