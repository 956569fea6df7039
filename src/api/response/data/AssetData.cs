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

		/// <summary>The kinds of asset, as the server numbers them in type.</summary>
		public enum Type
		{
			CardThumb = 1,
			CardSD = 2,
			CardLive2D = 3,
			StageCard = 5,
			Background = 7,
			EventImage = 11,
			UnlockMusicBunnerImage = 12,
			ItemThumb = 13
		}

		/// <summary>The kinds the menus use, under the same numbers.</summary>
		public enum AssetDataType
		{
			EventImage = Type.EventImage,
			UnlockMusicBunnerImage = Type.UnlockMusicBunnerImage
		}
	}
}
