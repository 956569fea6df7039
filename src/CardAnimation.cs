using api.response.data;
using UnityEngine;

/// <summary>
/// The result view of a card's growth: the card's name, level, limit breaks and skill level.
/// </summary>
public class CardAnimation : MonoBehaviour
{
	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UILabel levelLabel;

	[SerializeField]
	private UILabel capBreakLabel;

	[SerializeField]
	private UILabel skillLabel;

	/// <summary>Shows the card.</summary>
	public void Open(UserCard card)
	{
		gameObject.SetActive(true);
		nameLabel.text = card.card_name;
		levelLabel.text = "Lv " + card.level + "/" + card.max_level;
		capBreakLabel.text = "限界突破 " + card.cap_break;
		skillLabel.text = "スキルLv " + card.skill_level;
	}
}
