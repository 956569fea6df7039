using System.Collections;
using System.IO;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// Downloads a file to a local path, with retries on request, and unzips and deletes downloaded files.
/// </summary>
public class DownLoadUtil : MonoBehaviour
{
	public delegate void onSucceeded();

	public delegate void onFailed();

	private bool downloading;

	/// <summary>True while a download runs.</summary>
	public bool GetDownloading()
	{
		return downloading;
	}

	/// <summary>Downloads url to localPath once; calls succeeded or failed when done.</summary>
	public void GetContentsStart(string localPath, string url, onSucceeded succeeded, onFailed failed)
	{
		StartCoroutine(GetContents(localPath, url, 0, succeeded, failed));
	}

	/// <summary>As GetContentsStart, trying again up to the settings' RetryCount times after a failure.</summary>
	public void GetContentsStartOnRetry(string localPath, string url, onSucceeded succeeded, onFailed failed)
	{
		int retry;
		int.TryParse(SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.RetryCount.ToString()), out retry);
		StartCoroutine(GetContents(localPath, url, retry, succeeded, failed));
	}

	private IEnumerator GetContents(string localPath, string url, int retry, onSucceeded succeeded, onFailed failed)
	{
		downloading = true;
		Log.Info("Download Start " + url, Log.ERichTextColor.normal);
		WWW www = new WWW(url);
		yield return www;
		while (!string.IsNullOrEmpty(www.error) && retry-- > 0)
		{
			Log.Warn("Download Retry " + url + " " + www.error);
			www = new WWW(url);
			yield return www;
		}
		downloading = false;
		if (!string.IsNullOrEmpty(www.error))
		{
			Log.Error("Download Failed " + url + " " + www.error);
			failed();
			yield break;
		}
		Directory.CreateDirectory(Path.GetDirectoryName(localPath));
		File.WriteAllBytes(localPath, www.bytes);
		Log.Info("Download Finished " + localPath, Log.ERichTextColor.normal);
		succeeded();
	}

	public void UnZip(string zipPath, string destDir)
	{
		ZipUtil.Unzip(zipPath, destDir);
	}

	public void DeleteFile(string path)
	{
		File.Delete(path);
	}

	/// <summary>Keeps the folder out of the device's backup; only iOS has such a flag, so nothing is done here.</summary>
	public void SetNoBackupFlag(string path)
	{
	}
}
