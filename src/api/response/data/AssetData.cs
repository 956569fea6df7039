namespace api.response.data
{
	/// <summary>
	/// Where an asset (art, sound, bundle) of one thing lies: the kind, the thing's id and its
	/// position among that thing's assets, and the URL and version to fetch.
	/// </summary>
	public class AssetData
	{
		public int id { get; set; }

		public int type { get; set; }

		public int position { get; set; }

		public string url { get; set; }

		public int version { get; set; }

		public string atlas_name { get; set; }
	}
}
