namespace api.response.data
{
	public class UserCard
	{
		public int card_id { get; set; }
	}
}
