namespace api.response.data.common
{
	/// <summary>
	/// A card as a reply hands it over: the same record as an owned card.
	/// </summary>
	public class CardData : UserCard
	{
	}
}
