using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, a fresh clock and an empty save folder, with the host's
/// scene setups registered.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Host.Scenes.Register();
		NetworkManager.session = null;
	}

	protected Server.GameServer server;

	/// <summary>Starts the stand-in server on a free loopback port and points the settings at it.</summary>
	protected Server.GameServer StartServer()
	{
		server = new Server.GameServer();
		server.Start();
		ConfigManager config = SingletonMonoBehaviour<ConfigManager>.Instance;
		config.serverConfig.Host = "http://127.0.0.1:" + server.Port;
		config.envConfig.CdnDomain = config.envConfig.LimitDomain = "127.0.0.1:" + server.Port;
		Host.Commands.Server = server;
		return server;
	}

	/// <summary>Starts the server, loads the title and logs in with a tap; ends in HomeScene, its objects started.</summary>
	protected void Login()
	{
		if (server == null) StartServer();
		Run("scene TitleScene");
		Run("tap");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "HomeScene"));
		Engine.Frame();
	}

	/// <summary>Logs in and taps through the login bonus that HomeScene opens, until its downloads end at Home.</summary>
	protected void LoginThroughTheBonus(int taps = 2)
	{
		Login();
		for (int i = 0; i < taps; i++) Run("click UI Root/LoginBonusPanel/BtnNext");
		Assert.True(Engine.RunUntil(() => com.solvedex.harvest.GameManager.Instance.state.state == GameState.State.Home, 60f));
	}

	protected static DialogManager Dialog { get { return SingletonMonoBehaviour<SystemManager>.Instance.Dialog; } }

	/// <summary>Runs a host command line, as typed at the host, and returns what it printed.</summary>
	protected static string Run(string line)
	{
		var output = new StringWriter();
		Host.Commands.Execute(line, output);
		return output.ToString();
	}

	public virtual void Dispose()
	{
		server?.Stop();
		Engine.Reset();
		if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
	}
}
