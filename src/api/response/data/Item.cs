namespace api.response.data
{
	public class Item
	{
		public int item_id { get; set; }

		public string item_name { get; set; }

		public int num { get; set; }
	}
}
