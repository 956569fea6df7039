/// <summary>
/// The labels of the sort parameters.
/// </summary>
public static class CardSortData
{
	private static readonly string[] labels = { "タップ", "スワイプ", "ホールド", "HP", "統合", "スキルLv", "レア度", "レベル" };

	/// <summary>The label of a CardSortParameter value.</summary>
	public static string ParameterNumToStr(int parameter)
	{
		return labels[parameter];
	}
}
