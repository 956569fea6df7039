namespace api.response.data
{
	/// <summary>
	/// A stage of the stage list with the user's best result on it.
	/// </summary>
	public class MusicStageListStage
	{
		public int music_stage_id { get; set; }

		public int stage_rank { get; set; }

		public int energy { get; set; }

		public int clear_flg { get; set; }

		public int perfect_flg { get; set; }

		public int difficulty { get; set; }

		public int attainment_rank { get; set; }

		/// <summary>The item an event stage takes, with how many the user holds; null for other stages.</summary>
		public EventItem event_item { get; set; }
	}
}
