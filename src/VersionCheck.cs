using System;
using UnityEngine;

/// <summary>
/// Compares the server's app and database versions with this app's; kept across scenes.
/// </summary>
public class VersionCheck : MonoBehaviour
{
	/// <summary>NetworkManager finds this object once, so it stays across scenes.</summary>
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>True when the server's app version is newer than this app.</summary>
	public bool CheckLatestVersion(string serverAppVersion)
	{
		Version server;
		return Version.TryParse(serverAppVersion, out server) && server > Version.Parse(Application.version);
	}

	/// <summary>True when the server's database version is not the one this app holds.</summary>
	public bool CheckLatestDatabaseVersion(string serverDbVersion)
	{
		return serverDbVersion != SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CHTWrapper<string>>(SaveKey.Id.DatabaseVersion).value;
	}
}
