// カードロック/ロック解除情報メモリデータ
public class CardLockInfo : IMemoryData
{
	public int card_id;
	/// <summary>
	/// 1 locks the card and 0 unlocks it, as CardLockApi sets it.
	/// </summary>
	public int lock_flg;
}
