/// <summary>
/// Handoff to the character detail (and to the partner select): the character.
/// </summary>
public class SendToDetail : IMemoryData
{
	public int characterID;
}
