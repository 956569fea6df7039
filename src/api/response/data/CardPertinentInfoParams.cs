/*
 * Shapes for card-related master data: card level rows, cap break rows and sell price rows, each
 * with an id, string timestamps and a disabled flag. CardPertinent groups the three lists plus an
 * asset list, and it is the object that CardPertinentInfoApiController saves through
 * PersistentDataManager. CardPertinentInfoParams declares no members.
 */
using System.Collections.Generic;

namespace api.response.data
{
    public class CardPertinentInfoParams
    {
        public CardPertinentInfoParams()
        {
        }
    }


    /// <summary>
    /// カードランク情報
    /// </summary>
    public class MstCardLevel
    {
        public MstCardLevel()
        {
        }
        public int card_level_id{ get; set; }
        public int card_level{ get; set; }
        public int card_exp{ get; set; }
        /// <summary>
        /// Timestamps are kept as raw strings; none of these types parse them.
        /// </summary>
        public string create_time { get; set; }
        public string update_time { get; set; }
        public bool disabled { get; set; }
    }

    /// <summary>
    /// カード限界突破情報
    /// </summary>
    public class MstCardCapBreak
    {
        public MstCardCapBreak()
        {
        }
        public int card_cap_break_id{ get; set; }
        public int card_rank{ get; set; }
        public int card_max_level{ get; set; }
        public int max_cap_break_num{ get; set; }
        public string create_time { get; set; }
        public string update_time { get; set; }
        public bool disabled { get; set; }
    }

    /// <summary>
    /// カード売却情報
    /// </summary>
    public class MstCardSell
    {
        public MstCardSell()
        {
        }
        public int card_sell_id{ get; set; }
        public int card_rank{ get; set; }
        public int card_sell_price{ get; set; }
        public string create_time { get; set; }
        public string update_time { get; set; }
        public bool disabled { get; set; }
    }

    // カード関連情報通信リザルトデータ
    public class CardPertinent : IPersistentData, IMemoryData
    {
        /// <summary>
        /// Implements both IPersistentData and IMemoryData. The controller overwrites asset_data
        /// with the body's asset list before saving, so the saved object carries assets alongside
        /// the three master lists.
        /// </summary>
        public CardPertinent()
        {
        }
        /// <summary>
        /// カードランク情報
        /// </summary>
        /// <param name="card_level">カードランク情報</param>
        public List<MstCardLevel> mst_card_level { get; set; }

        /// <summary>
        /// カード限界突破情報
        /// </summary>
        /// <param name="card_cap_break">カード限界突破情報</param>
        public List<MstCardCapBreak> mst_card_cap_break { get; set; }

        /// <summary>
        /// カード売却情報
        /// </summary>
        /// <param name="card_sell">カード売却情報</param>
        public List<MstCardSell> mst_card_sell { get; set; }

        /// <summary>
        /// アセット情報
        /// </summary>
        /// <param>アセット情報</param>
        public List<AssetData>  asset_data { get; set; }
    }
}
