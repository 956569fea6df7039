/*
 * One costume a character holds: its clothes_id, costume_id and name.
 */
namespace api.response.data
{
	public class UserCostume
	{
		public int clothes_id { get; set; }

		public int costume_id { get; set; }

		public string costume_name { get; set; }
	}
}
