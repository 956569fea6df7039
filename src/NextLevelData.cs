// ネクストレベルステータス
public class NextLevelData
{
	/// <summary>
	/// Nested as ResultUserData.next_level_data; exp stays 0 until assigned.
	/// </summary>
	public NextLevelData()
	{
	}

	// レベルアップ必要経験値
	public int exp
	{
		get;
		set;
	}
}
