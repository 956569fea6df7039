using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// Moves between scenes: sends the requests the next scene needs, waits until each reports Succeed
/// (at most the startup reply's wait for the API), then loads the scene. A request that ends in an
/// error stops the load.
/// </summary>
public class SceneManager : SingletonMonoBehaviour<SceneManager>
{
	public enum Scene
	{
		TitleScene,
		HomeScene,
		ChooseStageScene,
		StageResultScene,
		RhythmScene
	}

	private int waitingApiCount;

	public void Load(Scene scene)
	{
		Load(scene, new List<Action>());
	}

	public void Load(Scene scene, Action request)
	{
		Load(scene, new List<Action> { request });
	}

	public void Load(Scene scene, List<Action> requests)
	{
		// A new load replaces one still waiting for its requests.
		StopAllCoroutines();
		StartCoroutine(LoadProcess(scene, requests));
	}

	/// <summary>An API that the waiting load sent has finished.</summary>
	public void Succeed(Type api)
	{
		waitingApiCount--;
		Log.Info(string.Format("{0}が完了しました。残り{1}", api, waitingApiCount));
	}

	/// <summary>A request ended in an error: a load waiting for it stops, and the player stays on the screen.</summary>
	public void Failed()
	{
		StopAllCoroutines();
	}

	/// <summary>A local error that the game can't recover from in place.</summary>
	public void ErrorOccurred()
	{
		Log.Error("エラーが発生しました。");
	}

	private IEnumerator LoadProcess(Scene scene, List<Action> requests)
	{
		waitingApiCount = requests.Count;
		foreach (Action request in requests)
		{
			request();
		}
		float limit = Time.unscaledTime + SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseStartupParams>().m_loadingSceneWaitForAPIMilliseconds / 1000f;
		while (waitingApiCount > 0 && Time.unscaledTime < limit)
		{
			yield return null;
		}
		if (waitingApiCount > 0)
		{
			Log.Warn(string.Format("{0}の読込み前に完了しなかったAPIがあります", scene));
		}
		Log.Info("Load " + scene);
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene.ToString());
	}
}
