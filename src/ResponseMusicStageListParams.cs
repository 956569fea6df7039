using System.Collections.Generic;
using api.response.data;

/// <summary>
/// The stage list reply: the songs with their stages and the user's best results, and the song banners.
/// </summary>
public class ResponseMusicStageListParams : ResponseBodyParams
{
	public List<MusicStageListMusic> music_list { get; set; }

	public List<AssetData> asset_data { get; set; }
}
