/// <summary>
/// The voice of the mascot (ids 10000 and above).
/// </summary>
public class GameMascotVoiceManager : GameVoiceManager<GameMascotVoiceManager>
{
}
