/// <summary>
/// Checks for ErrorHandler.Assert.
/// </summary>
public static class Validator
{
	public static bool NotNull(object target)
	{
		return target != null;
	}
}
