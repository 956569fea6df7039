/// <summary>
/// The screens that show a notice on the first visit; each has a flag in FirstContactData.
/// </summary>
public enum FirstContactKey
{
	HOME,
	CARD_POWER_UP,
	CARD_SKILL_UP,
	CHARACTER_LIST,
	CHARACTER_FORMATION,
	CHARACTER_DETAIL,
	CHARACTER_DETAIL_CARD_SET,
	CHARACTER_DETAIL_COSTUME,
	STORY_SELECT,
	SHOP,
	STAGE_SELECT,
	STAGE_GUEST_SELECT,
	STAGE_CHECK
}
