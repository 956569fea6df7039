namespace api.response.data
{
	/// <summary>An item the user holds and how many.</summary>
	public class Item
	{
		public int item_id { get; set; }

		public string item_name { get; set; }

		public int num { get; set; }
	}
}
