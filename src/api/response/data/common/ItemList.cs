namespace api.response.data.common
{
	/// <summary>An item as a result gives it: the same record as a held item.</summary>
	public class ItemList : Item
	{
	}
}
