using System.Collections.Generic;
using api.response.data;

/// <summary>
/// The stage list for the stage select screen, kept in memory by MusicStageListController.
/// </summary>
public class MusicStageListData : IMemoryData
{
	public List<MusicStageListMusic> musicList = new List<MusicStageListMusic>();

	public List<AssetData> assetData = new List<AssetData>();

	public int bannerAssetID = -1;

	public int miracleTime;

	public int miracleNum;
}
