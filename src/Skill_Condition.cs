/// <summary>
/// What decides whether a triggered skill runs; the values are the server's skill_judgment_condition_id.
/// </summary>
public enum Skill_Condition
{
	Probability = 1
}
