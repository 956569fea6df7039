using System;
using System.Collections;
using System.IO;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// Gets the music's URL, downloads the music to persistentDataPath/music/ and then sends the
/// copyright request.
/// </summary>
public class GetMusicURLController : BaseApiController
{
	public void Send()
	{
		var api = new GetMusicURLAPI();
		api.Send<ResponseGetMusicURLParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseGetMusicURLParams> responseParams)
	{
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<RequestGetMusicURLParams>();
		SingletonMonoBehaviour<NetworkManager>.Instance.StartCoroutine(Download(responseParams.body));
	}

	private IEnumerator Download(ResponseGetMusicURLParams body)
	{
		WWW www = new WWW(body.url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Log.Error("Music Download Failed : " + www.error);
			yield break;
		}
		string dir = Application.persistentDataPath + "/music/";
		// CreateDirectory does nothing when the folder exists, so repeated downloads go on.
		Directory.CreateDirectory(dir);
		File.WriteAllBytes(dir + body.file_name, www.bytes);

		new SetMusicCopyrightController().Send();
	}

	public void OnError(NetworkManager.ErrorCode returnCode, String error)
	{
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
