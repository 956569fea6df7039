/*
 * Downloads a zipped Live2D package from the configured CDN and unpacks it under the app's
 * persistent data folder. Execute starts GetContents as a coroutine for a fixed name and version.
 * GetContents polls the download each frame, writes the bytes to a zip, extracts it into the
 * live2d folder and deletes the zip. CheckContents only resets checkResult and stops early when a
 * name's folder is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using com.solvedex.harvest;

// テストデータ取得
public class DownLoadLive2d : MonoBehaviour
{
	private int checkResult;

	void Start ()
	{
	
	}

	void Update ()
	{

	}

	public void Execute()
	{
			StartCoroutine(GetContents("akari",1));
	}

	public int GetCheckContents()
	{
		return checkResult;
	}

	public IEnumerator CheckContents(string name,int ver)
	{
		checkResult=0;

		string path =  Application.persistentDataPath + "/live2d/" + name +"/";

		if(!Directory.Exists(path))
			yield break;

		yield return null;
	}

	public IEnumerator GetContents(string name,int ver)
	{
		string path =  Application.persistentDataPath + "/live2d";

		Debug.Log("GetContents:" + path);

		if (!Directory.Exists (path)){
			Directory.CreateDirectory (path);
		}

		string fileName = string.Empty;
		// Versions below 10 get a leading zero: version 1 gives akari_01.zip, version 12 gives
		// akari_12.zip.
		if (ver < 10) {
			fileName = name +"_0" + ver +".zip";
		} else {
			fileName = name +"_" + ver +".zip";
		}

		path = "http://" + SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.CdnDomain.ToString()) + "/cdn/temp/live2d/"+fileName;

		WWW www = null;
		
		www = new WWW(path);
			
		int progress = 0;
			
		Log.Info("Download Start", Log.ERichTextColor.normal);
		while (!www.isDone)
		{
				//プログレスバーの計算
			if (progress != Mathf.CeilToInt(www.progress * 100))
			{
				progress = Mathf.CeilToInt(www.progress * 100);
			}
				//ちょっと待ち
			yield return null;
		}
		Log.Info("Download Finished", Log.ERichTextColor.normal);
			
		if (!string.IsNullOrEmpty(www.error))
		{
				//エラー時
			Debug.Log(www.error);
		}
		else
		{
			Debug.Log("Success:"+ www.url);
			Debug.Log("path:" + Application.persistentDataPath + "/live2d/" + fileName);

				//ファイルをフォルダに保存
			File.WriteAllBytes (Application.persistentDataPath + "/live2d/" + name +".zip", www.bytes);

			string zipfilePath = Application.persistentDataPath + "/live2d/" + name +".zip";
			string exportLocation = Application.persistentDataPath + "/live2d";

			ZipUtil.Unzip(zipfilePath,exportLocation);

			File.Delete(zipfilePath);
		}
		www.Dispose();
	}
}
