/// <summary>
/// A skill's effect; the values are the server's skill_result_id.
/// </summary>
public enum Skill_Detail
{
	TapPowerUp = 1,
	NoDamage = 2,
	ComboKeep = 3,
	HpRecovery = 4,
	APBarrier = 8,
	DamageBarrier = 9,
	ElegantComboAdditionEffect = 16,
	GoodComboAdditionEffect = 17,
	SpecialComboEffect = 18
}
