/*
 * Fetches costume master data from the server, copies it into the shared in-memory store, and then
 * reports success or failure through the caller's callbacks. Send with arguments stores the
 * callbacks and the type, then calls the parameterless Send, which picks the response shape. A
 * type of 1 or less uses the regular costume response; any higher type uses the mascot one. Each
 * success handler replaces the stored list with fresh copies of the received rows before calling
 * the success callback.
 */
using UnityEngine;
using System.Collections.Generic;
using com.solvedex.harvest;

public class CostumeMasterGetApiController
{
	EventDelegate.Callback callbackSucceeded;
	EventDelegate.Callback callbackError;
	/// <summary>
	/// Defaults to 1, so calling the parameterless Send without the overload requests regular
	/// costumes.
	/// </summary>
	int character_type=1;

	public CostumeMasterGetApiController()
	{
	}

	public void Send(EventDelegate.Callback iCallbackSucceeded,EventDelegate.Callback  iCallbackError,int iCharacterType)
	{
		callbackSucceeded=iCallbackSucceeded;
		callbackError=iCallbackError;
		character_type=iCharacterType;
		Send();
	}

    public void Send()
    {
		
		CostumeMasterGetApi costumeMasterGetApi = new CostumeMasterGetApi();
		costumeMasterGetApi.SetCostumeType(character_type);
		// Example: a type of 0 or 1 takes the regular path; a type of 2 takes the mascot path,
		// whose rows carry no default_flg.
		if(character_type <= 1)
		{
	        costumeMasterGetApi.Send<ResponseCostumeMasterGetParams>(
	            OnSucceed,
	            OnError);
		}
		else
		{
			costumeMasterGetApi.Send<ResponseCostumeMasterMascotGetParams>(
				OnMascotSucceed,
				OnMascotError);
		}
		
    }

	public void OnMascotSucceed(ResponseParams<ResponseCostumeMasterMascotGetParams> responseParams)
	{
		var costumeData= SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseCostumeMasterMascotGetParams>();
		// A new list replaces whatever was stored, so rows from an earlier fetch never remain, and
		// each row is copied field by field instead of keeping the response objects.
		costumeData.costume_data=new List<CostumeMasterMascotGetData>();
		costumeData.costume_data.Clear();
		
		for(int n=0;n < responseParams.body.costume_data.Count;n++)
		{
			CostumeMasterMascotGetData d=new CostumeMasterMascotGetData();
			d.mascot_character_id=responseParams.body.costume_data[n].mascot_character_id;
			d.mascot_clothes_id=responseParams.body.costume_data[n].mascot_clothes_id;
			d.mascot_costume_id=responseParams.body.costume_data[n].mascot_costume_id;
			d.version=responseParams.body.costume_data[n].version;
			d.mascot_costume_name=responseParams.body.costume_data[n].mascot_costume_name;
			
			costumeData.costume_data.Add(d);
		}
		callbackSucceeded();
	}
	
	/// <summary>
	/// Logs the failure and calls the error callback, leaving the stored mascot data untouched.
	/// </summary>
	public void OnMascotError(NetworkManager.ErrorCode returnCode, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		callbackError();
	}
	
	public void OnSucceed(ResponseParams<ResponseCostumeMasterGetParams> responseParams)
    {
        Log.Info("API=CostumeMasterGet", Log.ERichTextColor.normal);
        Log.Info("responseParams.cs=" + responseParams.cs, Log.ERichTextColor.normal);
        Log.Info("responseParams.result=" + responseParams.body.result, Log.ERichTextColor.normal);
        Log.Info("responseParams.body.ott=" + responseParams.body.ott, Log.ERichTextColor.normal);

		var costumeData= SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseCostumeMasterGetParams>();
		// Same replace-then-copy step as the mascot path, with default_flg copied as well.
		costumeData.costume_data=new List<CostumeMasterGetData>();
		costumeData.costume_data.Clear();

		for(int n=0;n < responseParams.body.costume_data.Count;n++)
		{
			CostumeMasterGetData d=new CostumeMasterGetData();
			d.character_id=responseParams.body.costume_data[n].character_id;
			d.clothes_id=responseParams.body.costume_data[n].clothes_id;
			d.costume_id=responseParams.body.costume_data[n].costume_id;
			d.version=responseParams.body.costume_data[n].version;
			d.costume_name=responseParams.body.costume_data[n].costume_name;
			d.default_flg=responseParams.body.costume_data[n].default_flg;

			costumeData.costume_data.Add(d);
		}
		callbackSucceeded();

    }
	
	public void OnError(NetworkManager.ErrorCode returnCode, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		callbackError();
	}
}
