/*
 * Records, for each screen, whether its first-visit notice has been shown, using the
 * FirstContactData object that PersistentDataManager stores under the FirstContactData save key.
 * Both methods load that object again on every call, so nothing is cached here and each query sees
 * the last save. IsFirstContactFinished reads the one flag chosen by a FirstContactKey.
 * FinishedFirstContact sets that flag to true and writes the whole object back. This code only
 * ever sets flags to true and never clears them.
 */
using UnityEngine;

public class FirstContactManager 
{
	/// <summary>
	/// シーン: 初めて　にお知らせが設定されているか
	/// </summary>
	/// <returns><c>true</c>, if first contact message is set in the specified key, <c>false</c> otherwise.</returns>
	/// <param name="key">Key.</param>
	public static bool IsFirstContactFinished( FirstContactKey key )
	{
		// Each key maps to exactly one field, so a new FirstContactKey needs its own field and a
		// case in both switches.
		FirstContactData data = SingletonMonoBehaviour< PersistentDataManager >.Instance.Load< FirstContactData >( SaveKey.Id.FirstContactData.ToString() );

		switch( key )
		{
			case FirstContactKey.HOME:
				return data.Home;
			case FirstContactKey.CARD_POWER_UP:
				return data.CardPowerUp;
			case FirstContactKey.CARD_SKILL_UP:
				return data.CardSkillUp;
			case FirstContactKey.CHARACTER_LIST:
				return data.CharacterList;
			case FirstContactKey.CHARACTER_FORMATION:
				return data.CharacterFormation;
			case FirstContactKey.CHARACTER_DETAIL:
				return data.CharacterDetail;
			case FirstContactKey.CHARACTER_DETAIL_CARD_SET:
				return data.CharacterDetailCardSet;
			case FirstContactKey.CHARACTER_DETAIL_COSTUME:
				return data.CharacterDetailCostume;
			case FirstContactKey.STORY_SELECT:
				return data.StorySelect;
			case FirstContactKey.SHOP:
				return data.Shop;
			case FirstContactKey.STAGE_SELECT:
				return data.StageSelect;
			case FirstContactKey.STAGE_GUEST_SELECT:
				return data.StageGuestSelect;
			case FirstContactKey.STAGE_CHECK:
				return data.StageCheck;
		}
		// Any key without a case reads as not yet finished.
		return false;
	}

	/// <summary>
	/// シーン: 初めて  のお知らせをしたら節にいれる
	/// </summary>
	/// <param name="key">Key.</param>
	public static void FinishedFirstContact( FirstContactKey key )
	{
		// The data is loaded fresh here, so the write below builds on the last saved state, not on
		// an earlier copy.
		FirstContactData data = SingletonMonoBehaviour< PersistentDataManager >.Instance.Load< FirstContactData >( SaveKey.Id.FirstContactData.ToString() );

		switch( key )
		{
			case FirstContactKey.HOME:
				data.Home = true;
				break;		
			case FirstContactKey.CARD_POWER_UP:
				data.CardPowerUp = true;
				break;
			case FirstContactKey.CARD_SKILL_UP:
				data.CardSkillUp = true;
				break;
			case FirstContactKey.CHARACTER_LIST:
				data.CharacterList = true;
				break;
			case FirstContactKey.CHARACTER_FORMATION:
				data.CharacterFormation = true;
				break;
			case FirstContactKey.CHARACTER_DETAIL:
				data.CharacterDetail = true;
				break;
			case FirstContactKey.CHARACTER_DETAIL_CARD_SET:
				data.CharacterDetailCardSet = true;
				break;
			case FirstContactKey.CHARACTER_DETAIL_COSTUME:
				data.CharacterDetailCostume = true;
				break;
			case FirstContactKey.STORY_SELECT:
				data.StorySelect = true;
				break;
			case FirstContactKey.SHOP:
				data.Shop = true;
				break;
			case FirstContactKey.STAGE_SELECT:
				data.StageSelect = true;
				break;
			case FirstContactKey.STAGE_GUEST_SELECT:
				data.StageGuestSelect = true;
				break;
			case FirstContactKey.STAGE_CHECK:
				data.StageCheck = true;
				break;
		}
		// The save runs even when no case matched, and then it writes the loaded data back
		// unchanged.
		SingletonMonoBehaviour< PersistentDataManager >.Instance.Save< FirstContactData >( data , SaveKey.Id.FirstContactData.ToString() );
	}
}
