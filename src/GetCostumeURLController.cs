/*
 * Sends the costume request held in memory and downloads the returned zip, with retries, into
 * persistentDataPath/live2d. It then unzips the zip there, deletes it and calls callbackSucceeded.
 * The memory entry is cleared on success and on error alike, and a failed request or download ends
 * in callbackFailed.
 */
using System.IO;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// Gets where a costume lies, then downloads its Live2D zip through DownLoadUtil and unzips it into
/// persistentDataPath/live2d.
/// </summary>
public class GetCostumeURLController : BaseApiController
{
	public void Send()
	{
		new GetCostumeURLApi().Send<ResponseGetCostumeURLParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseGetCostumeURLParams> responseParams)
	{
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<SendCostumeChangeToApiGetURL>();
		string dir = Application.persistentDataPath + "/live2d";
		// For a url ending in a.zip, the file goes to persistentDataPath/live2d/a.zip.
		string zip = dir + "/" + Path.GetFileName(responseParams.body.url);
		// Needs a scene object named DownLoadUtil that carries the component.
		DownLoadUtil util = GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>();
		util.GetContentsStartOnRetry(zip, responseParams.body.url, () =>
		{
			util.UnZip(zip, dir);
			util.DeleteFile(zip);
			callbackSucceeded();
		}, () => callbackFailed());
	}

	public void OnError(NetworkManager.ErrorCode returnCode, string error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<SendCostumeChangeToApiGetURL>();
		callbackFailed();
	}
}
