// カード統合情報
public class CardIntegrateInfo
{
    // メインカードのIDナンバー
    public int main_card_id { get; set; }

    // サブカードのIDナンバー
    public int sub_card_id { get; set; }
}
