namespace api.response.data.common
{
	/// <summary>
	/// A character newly gained with a card.
	/// </summary>
	public class InsertCharacter
	{
	}
}
