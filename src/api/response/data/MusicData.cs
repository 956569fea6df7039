namespace api.response.data
{
	/// <summary>
	/// A song: its file name under music/, its tempo and the copyright shown before play.
	/// </summary>
	public class MusicData
	{
		public int music_id { get; set; }

		public string url { get; set; }

		public float beat_per_minute { get; set; }

		public float beat_per_bar { get; set; }

		public string copyright_text { get; set; }

		public string music_name { get; set; }
	}
}
