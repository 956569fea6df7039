/// <summary>
/// The data transfer dialog's kinds and their messages.
/// </summary>
public class DialogDataTransferController
{
	public enum Type
	{
		Success
	}

	public static string Message(Type type)
	{
		return StringUtil.ConvertNewLine("データの引き継ぎが完了しました。$タイトルから再開してください。");
	}
}
