namespace api.response.data
{
	/// <summary>The item a login bonus gives on a day, and how many.</summary>
	public class LoginBonusItem
	{
		public int item_id { get; set; }

		public int num { get; set; }
	}
}
