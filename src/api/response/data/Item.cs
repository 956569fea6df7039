namespace api.response.data
{
	public class Item
	{
	}
}
