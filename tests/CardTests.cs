using System.Collections.Generic;
using api.response.data;
using com.solvedex.harvest;
using UnityEngine;
using Xunit;

public class CardTests : GameTest
{
	static AssetData Asset(int type, int id, int position, string url)
	{
		return new AssetData { type = type, id = id, position = position, url = url, version = 1 };
	}

	[Fact]
	public void FindAssetDataMatchesKindThingAndPosition()
	{
		var list = new List<AssetData> { Asset(1, 101, 0, "thumb"), Asset(5, 101, 1, "key1"), Asset(5, 101, 2, "key2") };
		Assert.Equal("thumb", CommonUtil.FindAssetData(list, (int)AssetData.Type.CardThumb, 101).url);
		Assert.Equal("key2", CommonUtil.FindAssetData(list, 5, 101, 2).url);
		Assert.Null(CommonUtil.FindAssetData(list, 5, 101));
		Assert.Null(CommonUtil.FindAssetData(list, 1, 102));
		Assert.Null(CommonUtil.FindAssetData(null, 1, 101));

		var user = new UserData();
		user.assetData = list;
		user.ReplaceAssetData(Asset(1, 101, 0, "thumb2"));
		user.ReplaceAssetData(Asset(2, 101, 0, "sd"));
		user.ReplaceAssetData(null);
		Assert.Equal("thumb2", user.FindAssetData(1, 101, 0).url);
		Assert.Equal("sd", user.FindAssetData((int)AssetData.Type.CardSD, 101).url);
		Assert.Equal(4, user.assetData.Count);
	}

	[Fact]
	public void BundlesAreFetchedOncePerVersionAndHandOutBlankAssets()
	{
		StartServer();
		AssetBundleManager manager = SingletonMonoBehaviour<AssetBundleManager>.Instance;
		UISprite sprite = new GameObject("Card").AddComponent<UISprite>();
		var data = new AssetBundleData { url = "atlas/card/cardthum180_101", version = 1, atlasName = "cardthum180_atlas", imageName = "cardthum180_101", sprite = sprite };
		int called = 0;
		manager.SetSprite(new List<AssetBundleData> { data }, 1, () => called++);
		manager.DownloadOnly(new List<AssetBundleData> { data }, () => called++);
		Assert.True(Engine.RunUntil(() => called == 2));
		Assert.Equal("cardthum180_101", sprite.spriteName);
		Assert.Equal("cardthum180_atlas", sprite.atlas.name);
		Assert.Equal(new[] { "/atlas/card/cardthum180_101" }, server.Files);

		UITexture texture = new GameObject("Banner").AddComponent<UITexture>();
		manager.SetTexture("atlas/card/cardthum180_101", 2, texture, "banner_1", 1, () => called++);
		server.FailNext("/texture/stagebg/stagebg_1", 404);
		UnityEngine.UI.Image image = new GameObject("Bg").AddComponent<UnityEngine.UI.Image>();
		manager.SetTextureSprite("texture/stagebg/stagebg_1", 1, image, "stagebg_1", () => called++);
		Assert.True(Engine.RunUntil(() => called == 4));
		Assert.Equal("banner_1", texture.mainTexture.name);
		Assert.Null(image.sprite);
		Assert.Equal(3, server.Files.Count);
	}
}
