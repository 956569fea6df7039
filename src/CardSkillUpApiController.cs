/*
 * Runs one skill-up round trip. Send hands OnSucceed and OnError to CardSkillUpApi. OnSucceed
 * stores the returned card and item in the shared CardSkillupData entry, then starts the card
 * animation on the controller kept in the SkillUpToSkillUpApiController entry. OnError only logs,
 * so on failure the request entry stays in memory and no animation starts.
 */
using UnityEngine;
using api.response.data;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CardSkillUpApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CardSkillUpApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CardSkillUpApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CardSkillUpApiController(){}

	public void Send(){
		CardSkillUpApi api = new CardSkillUpApi();
		api.Send<ResponseCardSkillUpParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseCardSkillUpParams> responseParams){
		ResponseCardSkillUpParams body = responseParams.body;
		CardSkillupData skillup = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSkillupData>();

		skillup.card = body.card_skillup_data.card;
		skillup.item = body.card_skillup_data.item;

		// The entry is held in a local before Clear, so its ctrl is still reachable for the
		// animation after the request data is dropped.
		SkillUpToSkillUpApiController updateCard = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SkillUpToSkillUpApiController>();
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<SkillUpToSkillUpApiController>();

		updateCard.ctrl.OpenCardAnimation();
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
