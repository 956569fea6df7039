namespace api.response.data
{
	/// <summary>
	/// A card the user holds: its serial card_id, its master m_card_id and how far it has grown.
	/// </summary>
	public class UserCard
	{
		public int card_id { get; set; }

		public int m_card_id { get; set; }

		public int character_id { get; set; }

		public string card_name { get; set; }

		public int card_rank { get; set; }

		public int level { get; set; }

		public int max_level { get; set; }

		public int cap_break { get; set; }

		public int integrate { get; set; }

		public int skill_level { get; set; }

		/// <summary>1 when locked against sale and merging, else 0.</summary>
		public int lock_flg { get; set; }

		public int hp { get; set; }

		public int score_power_tap { get; set; }

		public int score_power_swip { get; set; }

		public int score_power_put { get; set; }

		public int score_power_sus { get; set; }
	}
}
