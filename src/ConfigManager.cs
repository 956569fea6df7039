using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The settings file (Resources/Config): the server's address, retries, timeouts and domains.
/// </summary>
public class ConfigManager : SingletonMonoBehaviour<ConfigManager>
{
	public enum Tag
	{
		RetryCount,
		TimeoutInSecond,
		ConnectionTimeoutInSecond,
		CdnDomain,
		LimitDomain
	}

	public enum ConfigTag
	{
		API_SERVER_ADDRESS
	}

	public ServerConfig serverConfig;

	public EnvConfig envConfig;

	private void Awake()
	{
		JObject config = JObject.Parse(Resources.Load<TextAsset>("Config").text);
		serverConfig = config["ServerConfig"].ToObject<ServerConfig>();
		envConfig = config["EnvConfig"].ToObject<EnvConfig>();
	}

	/// <summary>The setting of that name, or empty when there is none.</summary>
	public string Value(string key)
	{
		foreach (object config in new object[] { serverConfig, envConfig })
		{
			var property = config.GetType().GetProperty(key);
			if (property != null)
			{
				return (string)property.GetValue(config) ?? string.Empty;
			}
		}
		return string.Empty;
	}

	/// <summary>The value of a setting made from others; default when it can't be made.</summary>
	public R SafetyExecuteFunction<R>(ConfigTag tag)
	{
		try
		{
			switch (tag)
			{
				case ConfigTag.API_SERVER_ADDRESS:
					return (R)(object)serverConfig.Host.TrimEnd('/');
			}
		}
		catch (Exception e)
		{
			com.solvedex.harvest.Log.Error(e.ToString());
		}
		return default(R);
	}
}
