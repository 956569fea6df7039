using System.Collections.Generic;
using api.response.data;

/// <summary>
/// The formation screen's data, from the user's decks and characters: which characters can be
/// placed, and the decks with their power.
/// </summary>
public class FormationData
{
	public bool[] enableCharacter = new bool[FormationPanel.CHARACTER_NUM];
	public FormationDeckData[] deck = new FormationDeckData[FormationController.DECK_NUM];

	/// <summary>The organization that a deck saved by Decide plays with.</summary>
	private const int ORGANIZATION_NO = 1;

	/// <summary>Each character's deck row as the server last sent it (leader skill).</summary>
	private Dictionary<int, DeckData> characterRows = new Dictionary<int, DeckData>();
	private List<LeaderSkill> leaderSkills;
	private UserData userData;

	public FormationData(UserData userData, List<LeaderSkill> leaderSkills)
	{
		this.leaderSkills = leaderSkills ?? new List<LeaderSkill>();
		this.userData = userData;
		foreach (UserCharacter character in userData.userCharacter)
		{
			enableCharacter[character.character_id - 1] = true;
		}
		for (int i = 0; i < deck.Length; i++)
		{
			deck[i] = new FormationDeckData();
			deck[i].name = "デッキ" + (i + 1);
		}
		foreach (UserDeck row in userData.userDeck)
		{
			int deckNo = int.Parse(row.deck_no);
			int position = int.Parse(row.position);
			int characterID = int.Parse(row.character_id);
			characterRows[characterID] = row;
			deck[deckNo - 1].characterID[position - 1] = characterID;
		}
		for (int i = 0; i < deck.Length; i++)
		{
			CalcDeck(i);
		}
	}

	/// <summary>The deck's power as the sum of its members' organization cards, as the server sums it, and the leader skill of the member at the first position.</summary>
	public void CalcDeck(int deckID)
	{
		FormationDeckData d = deck[deckID];
		d.power = new CardPower();
		d.skill = string.Empty;
		foreach (int id in d.characterID)
		{
			CharacterOrganization organization = userData.characterOrganization.Find(o => o.character_id == id && o.organization_no == ORGANIZATION_NO);
			if (organization == null || organization.set_card == null)
			{
				continue;
			}
			foreach (UserCard card in userData.userCard.FindAll(c => organization.set_card.Exists(s => s.card_id == c.card_id)))
			{
				d.power.hp += card.hp;
				d.power.tap += card.score_power_tap;
				d.power.swipe += card.score_power_swip;
				d.power.put += card.score_power_put;
				d.power.suspend += card.score_power_sus;
			}
		}
		DeckData leader;
		if (characterRows.TryGetValue(d.characterID[0], out leader))
		{
			LeaderSkill skill = leaderSkills.Find(s => s.leader_skill_id.ToString() == leader.leader_skill_id);
			d.skill = skill != null ? skill.leader_skill_text : string.Empty;
		}
	}
}
