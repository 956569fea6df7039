/*
 * Sends the data-transfer request held in memory storage to /api/input_change_device_code.
 */
using System;
using UnityEngine;


// データ引き継ぎのAPI
public class DataTransferApi : IApi
{
    private static readonly string API = "/api/input_change_device_code";

    public void Send<BodyType>(
        Action<ResponseParams<BodyType>> onSucceed,
        Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {
        var requestParams = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<RequestDataTransferParams>();
		// When no GUID is saved yet, a new one is created and attached to the request; otherwise
		// gu_id keeps whatever the stored request already holds.
		if(!SingletonMonoBehaviour<PersistentDataManager>.Instance.Exists(SaveKey.Id.GUID.ToString()))
		{
			string guid=CommonUtil.CreateAndSaveGuid();
			requestParams.gu_id = guid;
		}

		SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API, requestParams, onSucceed, onError);
    }
}
