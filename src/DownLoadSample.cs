/*
 * Drives DownLoadUtil from scene buttons to download, unzip and delete a sample zip, and shows
 * each frame whether a download is running. Start must find objects named DownLoadUtil and Text,
 * since the other methods use both.
 */
using UnityEngine;
using UnityEngine.UI;
using com.solvedex.harvest;

public class DownLoadSample : MonoBehaviour {

	DownLoadUtil downloadUtil;
	Text text;

	void Start () {
		downloadUtil = GameObject.Find ("DownLoadUtil").GetComponent<DownLoadUtil> ();
		text = GameObject.Find ("Text").GetComponent<Text> ();
	}

	public void OnSucceeded()
	{
		Log.Info("DownLoadSample OnSucceeded", Log.ERichTextColor.normal);
	}

	public void OnFailed()
	{
		Log.Info("DownLoadSample OnFailed", Log.ERichTextColor.normal);
	}
	
	public void DownloadFile () {
		// The CDN file haru_01.zip is saved as download/haru.zip, the path that UnzipFile and
		// DeleteFile expect.
		downloadUtil.GetContentsStart (Application.persistentDataPath + "/download/haru.zip", "http://" + SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.CdnDomain.ToString()) + "/cdn/temp/live2d/haru_01.zip", OnSucceeded, OnFailed);
	}

	public void UnzipFile () {
		downloadUtil.UnZip (Application.persistentDataPath + "/download/haru.zip", Application.persistentDataPath + "/unzipfile/");
	}

	public void DeleteFile()
	{
		downloadUtil.DeleteFile (Application.persistentDataPath + "/download/haru.zip");
	}

	void Update () {
		// Green text means idle; red means a download is in progress.
		if (!downloadUtil.GetDownloading ()) {
			text.text = "Downloading:false";
			text.color = new Color(0f, 1f, 0f);
		}else{
			text.text = "Downloading:true";
			text.color = new Color(1f, 0f, 0f);
		}
	}
}
