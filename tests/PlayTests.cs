using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The play scene's jobs through the host, against the stand-in server.</summary>
public class PlayTests : GameTest
{
	[Fact]
	public void StageSelectIsRefreshedOnTheWayBack()
	{
		Login();
		server.State["user"]["point"] = 7;
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.ChooseStageScene,
			new List<Action> { new MainBarApiController().Send, new MusicStageListController().Send });
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ChooseStageScene"));
		Assert.Equal(9, SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData.user.GetAllPoint());
		MusicStageListData list = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<MusicStageListData>();
		Assert.Equal(new[] { 11 }, list.musicList[0].stages.ConvertAll(s => s.music_stage_id));
	}
}
