using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// Fetches asset bundles from the CDN by url and version, keeps each one until a newer version is
/// asked for, and sets their assets on sprites, textures and images.
/// </summary>
public class AssetBundleManager : SingletonMonoBehaviour<AssetBundleManager>
{
	private const string PROTOCOL = "http://";

	/// <summary>The bundles fetched so far, by url.</summary>
	private Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

	/// <summary>The version of each bundle kept.</summary>
	private Dictionary<string, int> versions = new Dictionary<string, int>();

	/// <summary>The urls being fetched now.</summary>
	private HashSet<string> loading = new HashSet<string>();

	/// <summary>The atlases made from the bundles, by name.</summary>
	private Dictionary<string, UIAtlas> atlases = new Dictionary<string, UIAtlas>();

	/// <summary>Fetches and keeps each bundle without using it, then calls back once.</summary>
	public void DownloadOnly(List<AssetBundleData> list, Action onFinished)
	{
		StartCoroutine(LoadSprites(list, onFinished));
	}

	/// <summary>Sets each sprite of the list to its image in its bundle's atlas, then calls back once. The one that each caller passes is unused.</summary>
	public void SetSprite(List<AssetBundleData> list, int one, Action callback)
	{
		StartCoroutine(LoadSprites(list, callback));
	}

	/// <summary>Sets the sprite to that image of the bundle's atlas (the bundle's own name when atlasName is empty).</summary>
	public void SetSprite(string url, int version, string atlasName, UISprite target, string spriteName)
	{
		AssetBundleData data = new AssetBundleData();
		data.url = url;
		data.version = version;
		data.atlasName = atlasName;
		data.sprite = target;
		data.imageName = spriteName;
		StartCoroutine(LoadSprites(new List<AssetBundleData> { data }, null));
	}

	/// <summary>Sets each sprite of the list, then calls back once (with an empty string).</summary>
	public void SetSpriteOnceCallback(List<AssetBundleData> list, Action<string> callback)
	{
		StartCoroutine(LoadSprites(list, () => callback(string.Empty)));
	}

	/// <summary>Sets the texture to that texture of the bundle, then calls back. The one that each caller passes is unused.</summary>
	public void SetTexture(string url, int version, UITexture target, string textureName, int one = 1, Action callback = null)
	{
		StartCoroutine(Load(url, version, bundle =>
		{
			if (bundle != null)
			{
				target.mainTexture = bundle.LoadAsset<Texture2D>(textureName);
			}
			if (callback != null)
			{
				callback();
			}
		}));
	}

	/// <summary>Sets the image to that sprite of the bundle, then calls back.</summary>
	public void SetTextureSprite(string url, int version, UnityEngine.UI.Image target, string spriteName, Action onSet)
	{
		StartCoroutine(Load(url, version, bundle =>
		{
			if (bundle != null)
			{
				target.sprite = bundle.LoadAsset<Sprite>(spriteName);
			}
			onSet();
		}));
	}

	/// <summary>Fetches the bundles one after another and sets the sprites of those that name one.</summary>
	private IEnumerator LoadSprites(List<AssetBundleData> list, Action onFinished)
	{
		// A copy: callers clear or refill their list as soon as the call returns.
		foreach (AssetBundleData data in list.ToArray())
		{
			yield return Load(data.url, data.version, bundle =>
			{
				if (bundle != null && data.sprite != null)
				{
					data.sprite.atlas = Atlas(string.IsNullOrEmpty(data.atlasName) ? bundle.name : data.atlasName);
					data.sprite.spriteName = data.imageName;
				}
			});
		}
		if (onFinished != null)
		{
			onFinished();
		}
	}

	/// <summary>
	/// The bundle of that url at that version or newer: the kept one, else fetched from the CDN and
	/// kept. Null when it cannot be fetched and none is kept.
	/// </summary>
	private IEnumerator Load(string url, int version, Action<AssetBundle> onLoaded)
	{
		while (loading.Contains(url))
		{
			yield return null;
		}
		AssetBundle bundle;
		bundles.TryGetValue(url, out bundle);
		if (bundle == null || versions[url] < version)
		{
			loading.Add(url);
			string cdn = SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.CdnDomain.ToString());
			WWW www = WWW.LoadFromCacheOrDownload(PROTOCOL + cdn + "/" + url, version);
			yield return www;
			loading.Remove(url);
			if (www.error != null)
			{
				Log.Error(string.Format("AssetBundle download failed : url={0}, error={1}", url, www.error));
			}
			else
			{
				bundle = www.assetBundle;
				bundles[url] = bundle;
				versions[url] = version;
			}
		}
		onLoaded(bundle);
	}

	/// <summary>The atlas of that name, made once and kept (inactive) under this object.</summary>
	private UIAtlas Atlas(string atlasName)
	{
		UIAtlas atlas;
		if (!atlases.TryGetValue(atlasName, out atlas))
		{
			GameObject go = new GameObject(atlasName);
			go.transform.SetParent(transform, false);
			go.SetActive(false);
			atlas = go.AddComponent<UIAtlas>();
			atlases[atlasName] = atlas;
		}
		return atlas;
	}
}
