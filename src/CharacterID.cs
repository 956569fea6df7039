/// <summary>
/// A character's number; the values are the server's character_id.
/// </summary>
public enum CharacterID
{
}
