// ドロップしたアイテム
public class ResultDropItem
{
	/// <summary>
	/// StageResultController.OnSucceed replaces a null StageEnd.drop_item with an empty list, so
	/// readers of the saved StageEnd get zero items, not null.
	/// </summary>
	public ResultDropItem()
	{
	}

	// 報酬カテゴリID
	public int present_category_id
	{
		get;
		set;
	}

	// アイテムID
	public int item_id
	{
		get;
		set;
	}

	// 服ID
	public int clothes_id
	{
		get;
		set;
	}

	// マスコット服ID
	public int mascot_clothes_id
	{
		get;
		set;
	}

	// 個数
	public int num
	{
		get;
		set;
	}
}
