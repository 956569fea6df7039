// Stand-in for Easy Save 2 (the asset package cannot be had here): one JSON file per key under
// Application.persistentDataPath, through Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class ES2
{
	static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

	static string PathOf(string key)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		return Path.Combine(Application.persistentDataPath, key + ".json");
	}

	public static void Save<T>(T data, string key) { File.WriteAllText(PathOf(key), JsonConvert.SerializeObject(data, settings)); }
	public static T Load<T>(string key) { return JsonConvert.DeserializeObject<T>(File.ReadAllText(PathOf(key)), settings); }
	public static bool Exists(string key) { return File.Exists(PathOf(key)); }
	public static void Delete(string key) { File.Delete(PathOf(key)); }
}
