/// <summary>
/// The code shown after an error message, telling where it failed.
/// </summary>
public static class ErrorMessage
{
	public enum ErrorCode
	{
		CommonError = 1,
		ResponseHeadNull = 2,
		JsonError = 3,
		Failure = 4
	}

	public static string ToErrorCode(ErrorCode code)
	{
		return string.Format("(E{0:D2})", (int)code);
	}
}
