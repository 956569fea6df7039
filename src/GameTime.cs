/// <summary>
/// The game's times of day.
/// </summary>
public class GameTime
{
	/// <summary>The periods in order; their numbers pick the login motion.</summary>
	public enum TimeZone
	{
		EarlyMorning,
		Morning,
		Noon,
		Afternoon,
		Evening,
		Night,
		Midnight
	}
}
