namespace api.response.data
{
    // カードパワーアップ情報
    public class CardPowerupData : IMemoryData
    {
        // デフォルトコンストラクタ
        public CardPowerupData()
        {
        }

        /// <summary>
        /// カード情報
        /// </summary>
        public UserCard card { get; set; }

        /// <summary>
        /// ユーザー情報
        /// </summary>
        public Users user { get; set; }
    }
}
