/// <summary>
/// The voice of the home character (ids below 10000).
/// </summary>
public class GameCharacterVoiceManager : GameVoiceManager<GameCharacterVoiceManager>
{
}
