namespace api.response.data.common
{
	/// <summary>A card as a result (evolution, stage reward) gives it: the same record as a held card.</summary>
	public class CardData : UserCard
	{
	}
}
