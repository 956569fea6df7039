namespace api.response.data
{
	public class UserDeck
	{
	}
}
