using UnityEngine;

/// <summary>
/// The skill-up screen: shows the card the last skill-up gave and the skill-up items left.
/// </summary>
public class SkillUpController : BasePanelController
{
	[SerializeField]
	private CardAnimation cardAnimation;

	[SerializeField]
	private UILabel itemLabel;

	/// <summary>Opens the result with the card and item stored in CardSkillupData.</summary>
	public void OpenCardAnimation()
	{
		CardSkillupData skillup = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSkillupData>();
		cardAnimation.Open(skillup.card);
		itemLabel.text = skillup.item.item_name + " x" + skillup.item.num;
	}
}
