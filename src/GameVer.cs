/// <summary>
/// The app version the server expects.
/// </summary>
public class GameVer
{
	public string game_version { get; set; }
}
