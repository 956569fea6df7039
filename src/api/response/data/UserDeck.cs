namespace api.response.data
{
	/// <summary>
	/// One slot of a user's deck (gmd_user_deck): the deck row and the organization its character plays with.
	/// </summary>
	public class UserDeck : DeckData
	{
		public int organization_no { get; set; }
	}
}
