// カード進化確認メモリデータ
public class SendToCardEvolveCheck : IMemoryData
{
	// カードID
	public int card_id { get; set; }

	// 完了時コールバック
	public System.Action callback { get; set; }
}
