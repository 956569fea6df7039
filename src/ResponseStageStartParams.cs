/*
 * Response body of the stage start call; StageStartController copies asset_data and music_srx onto
 * music_start before saving it.
 */
using System.Collections.Generic;

public class ResponseStageStartParams : ResponseBodyParams 
{
	public api.response.data.MusicStart music_start { get; set;}
	public List<api.response.data.AssetData> asset_data { get; set;}
	public bool music_srx { get; set;}

	public ResponseStageStartParams()
	{
	}
}
