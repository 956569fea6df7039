/*
 * Builds and posts a character's card set for one deck. Send reads the character, the deck and the
 * ordered card list from the CardSetToCharacterCardSettingUpdateApiController memory entry and
 * numbers the cards by slot. While the tutorial is unfinished it also adds the current tutorial
 * step. GetAPI makes the same tutorial check to choose the endpoint, so tutorial requests go to
 * the tutorial manager path instead of the card-setting path.
 */
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CharacterCardSettingUpdateApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CharacterCardSettingUpdateApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API 			= "/api/character/setcard";
	const string API_TUTORIAL 	= "/api/tutorial_manager";

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CharacterCardSettingUpdateApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterCardSettingUpdateApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		RequestCharacterCardSettingUpdateParams request = new RequestCharacterCardSettingUpdateParams();
		CardSetToCharacterCardSettingUpdateApiController cardSetData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSetToCharacterCardSettingUpdateApiController>();

		request.character_id 		= cardSetData.characterID;		// キャラクターID
		request.organization_no 	= cardSetData.deckID;			// パーティID

		// Slots are numbered from 1 in list order, so cards A, B and C get position_number 1, 2
		// and 3. An empty list sends an empty set_card.
		int position = 1;
		request.set_card 			= new List<SettingCard>();		// パーティ情報
		foreach(CardListParameter customParameter in cardSetData.list){
			SettingCard data	= new SettingCard();
			data.card_id		= customParameter.id;
			data.position_number= position++;
			request.set_card.Add(data);
		}

		// チュートリアル未終了
		if(!SingletonMonoBehaviour<GameManager>.Instance.isTutorialFinished()) {

			// tutorial_step is set only while the tutorial is unfinished, which matches the
			// tutorial endpoint GetAPI returns in that case.
			request.tutorial_step	= (int)SingletonMonoBehaviour<GameManager>.Instance.state.tutorialStep;
		}

		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(GetAPI(), request, onSucceed, onError);
	}

	/// <summary>
	/// API切り分け
	/// </summary>
	string GetAPI() {

		if(SingletonMonoBehaviour<GameManager>.Instance.isTutorialFinished()) {
			// 通常API
			return API;

		} else {
			// チュートリアル
			return API_TUTORIAL;
		}
	}
}
