/*
 * Builds the stage start request from the StageCheckToStageStartController held by
 * MemoryDataManager. It then clears that entry and posts the request to the get_start_music
 * endpoint through NetworkManager.
 */
using System;

public class StageStartAPI : IApi 
{
    const string API = "/api/get_start_music";

    public void Send<BodyType>( Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams 
    {
    	RequestStageStartParams param = new RequestStageStartParams();

        StageCheckToStageStartController storedController = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageCheckToStageStartController>();
        // The controller is read into a local before Clear, so its values stay reachable for the
        // assignments below. The stored entry is consumed by this send.
        SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<StageCheckToStageStartController>();

        param.music_id = storedController.musicID;
        param.stage_id= storedController.stageID;
		param.guest_id = storedController.guestID;
		// hard_flg comes from the controller's training field, not from a field of the same name.
		param.hard_flg = storedController.training;
		param.character_id = storedController.characterID;
		param.organization_no = storedController.organizationID;

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>( API, param, onSucceed, onError);
    }
}
