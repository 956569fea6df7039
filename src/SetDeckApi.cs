/*
 * Builds the set_deck request from the FormationToSetDeckApiController handoff in
 * MemoryDataManager and posts it through NetworkManager. SetDeckApiController supplies the
 * callbacks and clears that handoff on success.
 */
using System;

/// <summary>
/// Saves one deck's line-up on the server, from the FormationToSetDeckApiController handoff.
/// </summary>
public class SetDeckApi : IApi
{
	const string API = "/api/set_deck";

	public void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
	{
		// The handoff is read when Send runs, so it must be set before the call.
		FormationToSetDeckApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<FormationToSetDeckApiController>();
		RequestSetDeckParams request = new RequestSetDeckParams();
		request.deck_no = data.deckNo;
		request.character_ids = data.characterIDs;
		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, request, onSucceed, onError);
	}
}
