/// <summary>
/// Shows the maintenance notice, then returns to the title.
/// </summary>
public static class MaintenanceErrorHandler
{
	public static void Error(string msg)
	{
		NetworkErrorHandler.Error(msg, ErrorHandler.MoveStart);
	}
}
