namespace api.response.data.common
{
	/// <summary>
	/// An item the user now holds, with its new count.
	/// </summary>
	public class ItemList : Item
	{
	}
}
