namespace api.response.data
{
	/// <summary>
	/// The item an event stage takes to play: which item, and how many the user holds.
	/// </summary>
	public class EventItem
	{
		public int item_id { get; set; }

		public int item_num { get; set; }
	}
}
