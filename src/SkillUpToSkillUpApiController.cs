/// <summary>
/// The skill-up screen's handoff to CardSkillUpApiController: the card and the screen to show the
/// result on.
/// </summary>
public class SkillUpToSkillUpApiController : IMemoryData
{
	public int cardID;

	public SkillUpController ctrl;
}
