/*
 * Posts a costume change to /api/set_costume. It reads the costume id from the
 * SendCostumeChangeToApi entry in memory storage, so that entry must be filled before Send is
 * called.
 */
using UnityEngine;
using System;

public class CostumeSetApi : IApi
{
    private static readonly string API = "/api/set_costume";

    public CostumeSetApi()
    {
    }

    public void Send<BodyType>(
        System.Action<ResponseParams<BodyType>> onSucceed,
        System.Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams
    {

		RequestCostumeSetParams body=new RequestCostumeSetParams();

		var costumeData= SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCostumeChangeToApi>();

		body.costume_id=costumeData.costume_id;

        SingletonMonoBehaviour<NetworkManager>.Instance.Send<BodyType>(API,body,onSucceed,onError);
    }

}
