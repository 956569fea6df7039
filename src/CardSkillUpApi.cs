/*
 * Sends the card skill-up request to /api/set_card_skillup. The card to upgrade is not a
 * parameter: Send reads it from the SkillUpToSkillUpApiController entry in MemoryDataManager, so
 * cardID must be set on that entry before a caller such as CardSkillUpApiController runs Send.
 */
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// CardSkillUpApi.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CardSkillUpApi : IApi
{
	///////////////////////////////////////////////////////////
	// API
	///////////////////////////////////////////////////////////
	const string API = "/api/set_card_skillup";

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CardSkillUpApi"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CardSkillUpApi(){}

	public void Send<BodyType>(System.Action<ResponseParams<BodyType>> onSucceed, System.Action<NetworkManager.ErrorCode,string> onError) where BodyType : ResponseBodyParams{
		RequestCardSkillUpParams request = new RequestCardSkillUpParams();
		SkillUpToSkillUpApiController skillUp = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SkillUpToSkillUpApiController>();

		// The nested info object is created before card_id is written into it, and it carries a
		// single card per request.
		request.card_skillup_info = new CardSkillupInfo();
		request.card_skillup_info.card_id = skillUp.cardID;

		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
