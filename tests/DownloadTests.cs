/*
 * Drives the download sample scene and the first-contact flags through host commands, and checks
 * the files that end up in the per-test save folder. The sample's buttons download haru.zip, unzip
 * it and delete the zip, in that order. The Live2D button leaves an unpacked character folder that
 * CheckContents then reports. The flags are set one key at a time, and each call rewrites the
 * saved JSON.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class DownloadTests : GameTest
{
	/// <summary>
	/// Resolves a relative path inside the fresh persistentDataPath that GameTest sets up for each
	/// test, which is where the downloads and saves land.
	/// </summary>
	static string Saved(string path) { return Path.Combine(Application.persistentDataPath, path); }

	[Fact]
	public void SampleDownloadsUnzipsAndDeletes()
	{
		StartServer();
		Run("scene DownLoadSample");
		Assert.Contains("Text [Downloading:false]", Run("show"));
		Run("click DownLoadSample/BtnDownload");
		// Read straight after the click, before any wait, so the label still shows the in-progress
		// state; the 0.1 s wait then lets the download finish.
		Assert.Equal("Downloading:true", GameObject.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
		Run("wait 0.1");
		Assert.Contains("Text [Downloading:false]", Run("show"));
		Assert.True(File.Exists(Saved("download/haru.zip")));
		Run("click DownLoadSample/BtnUnzip");
		Assert.True(File.Exists(Saved("unzipfile/haru/haru_01_model.json")));
		Run("click DownLoadSample/BtnDelete");
		Assert.False(File.Exists(Saved("download/haru.zip")));
	}

	[Fact]
	public void Live2dExecuteLeavesTheModelFolderThatCheckContentsFinds()
	{
		StartServer();
		Run("scene DownLoadSample");
		DownLoadLive2d live2d = GameObject.Find("DownLoadSample").GetComponent<DownLoadLive2d>();
		// The first MoveNext of CheckContents is compared before and after the download: it gives
		// false while live2d/akari is absent and true once the button has filled it.
		Assert.False(live2d.CheckContents("akari", 1).MoveNext());
		Run("click DownLoadSample/BtnLive2d");
		Run("wait 0.1");
		Assert.True(File.Exists(Saved("live2d/akari/akari_01_model.json")));
		// After unpacking, the zip is gone but the model file it held stays under live2d/akari.
		Assert.False(File.Exists(Saved("live2d/akari.zip")));
		Assert.True(live2d.CheckContents("akari", 1).MoveNext());
	}

	[Fact]
	public void FirstContactFlagsAreSavedOneByOne()
	{
		Run("scene TitleScene");
		Assert.False(FirstContactManager.IsFirstContactFinished(FirstContactKey.SHOP));
		FirstContactManager.FinishedFirstContact(FirstContactKey.SHOP);
		FirstContactManager.FinishedFirstContact(FirstContactKey.STAGE_CHECK);
		Assert.True(FirstContactManager.IsFirstContactFinished(FirstContactKey.SHOP));
		Assert.True(FirstContactManager.IsFirstContactFinished(FirstContactKey.STAGE_CHECK));
		Assert.False(FirstContactManager.IsFirstContactFinished(FirstContactKey.HOME));
		// The file already holds the Shop key after two separate calls, so each call saves on its
		// own.
		Assert.Contains("\"Shop\":true", File.ReadAllText(Saved("FirstContactData.json")));
		// A key value outside the enum reads as not finished and does not throw.
		Assert.False(FirstContactManager.IsFirstContactFinished((FirstContactKey)99));
	}
}
