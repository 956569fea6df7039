/// <summary>
/// Handoff from the character list to the costume list: the character.
/// </summary>
public class SendCharacterListToDetail : IMemoryData
{
	public int characterID;
}
