/// <summary>
/// What counts toward firing a skill; the values are the server's skill_triggering_condition_id.
/// </summary>
public enum Skill_Trigger
{
	Bar = 1,
	Notes = 2,
	Tap = 3,
	Swipe = 4,
	Put = 5,
	Suspend = 6,
	Combo = 7,
	Elegant = 8
}
