namespace api.response.data.common
{
	/// <summary>A character that a result newly gives the user.</summary>
	public class InsertCharacter
	{
	}
}
