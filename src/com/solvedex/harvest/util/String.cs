namespace com.solvedex.harvest.util
{
	public static class String
	{
		public static string ReplaceNewLine(string text)
		{
			return StringUtil.ConvertNewLine(text);
		}
	}
}
