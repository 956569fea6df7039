using System.Collections.Generic;
using api.response.data;

/// <summary>
/// The stage list reply: the songs with their stages and the user's best results, and the song banners.
/// </summary>
public class ResponseMusicStageListParams : ResponseBodyParams
{
	public List<MusicStageListMusic> music_list { get; set; }

	public List<AssetData> asset_data { get; set; }

	/// <summary>The event banner's asset id, -1 for none.</summary>
	public int banner_asset_id { get; set; } = -1;

	/// <summary>The event miracle: seconds left and count.</summary>
	public int miracle_time { get; set; }

	public int miracle_num { get; set; }
}
