namespace com.solvedex.harvest.util
{
	/// <summary>
	/// Text helpers; StringUtil does the work.
	/// </summary>
	public static class String
	{
		public static string ReplaceNewLine(string text)
		{
			return StringUtil.ConvertNewLine(text);
		}
	}
}
