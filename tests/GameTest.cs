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
	}

	/// <summary>Runs a host command line, as typed at the host, and returns what it printed.</summary>
	protected static string Run(string line)
	{
		var output = new StringWriter();
		Host.Commands.Execute(line, output);
		return output.ToString();
	}

	public virtual void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
	}
}
