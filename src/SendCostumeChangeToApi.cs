/// <summary>
/// Handoff to the costume set API: the costume to wear and its character.
/// </summary>
public class SendCostumeChangeToApi : IMemoryData
{
	public int costume_id;
	public int character_id;
}
