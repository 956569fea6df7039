/// <summary>
/// Text from the server marks its line breaks with '$' or an escaped "\n".
/// </summary>
public static class StringUtil
{
	public static string ConvertNewLine(string text)
	{
		return text == null ? null : text.Replace("$", "\n").Replace("\\n", "\n");
	}
}
