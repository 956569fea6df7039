using System.Collections.Generic;

namespace api.response.data
{
	/// <summary>
	/// A song of the stage list with its stages.
	/// </summary>
	public class MusicStageListMusic
	{
		public int music_id { get; set; }

		public string music_name { get; set; }

		public string music_kind { get; set; }

		public int mode { get; set; }

		public bool new_flg { get; set; }

		public List<MusicStageListStage> stages { get; set; }

		public int music_kind_id { get; set; }
	}
}
