using System.Collections.Generic;
using api.response.data;

/// <summary>
/// The stage select's data, from the stage list in memory: the songs of each mode with their levels,
/// the event banner and miracle, and the selected mode and song.
/// </summary>
public class MusicSelectData
{
	public const int MODE_NUM = 2;
	public const int LEVEL_NUM = 5;

	public MusicSelectModeData[] mode = new MusicSelectModeData[MODE_NUM];
	public int miracleTime;
	public int miracleNum;
	public int bannerAssetID;
	public List<AssetData> assetData;
	public int selectMode;
	public int selectStage;

	/// <summary>A level can be played when the song has a stage there and no stage below it, or a cleared one.</summary>
	public MusicSelectData(MusicStageListData res)
	{
		miracleTime = res.miracleTime;
		miracleNum = res.miracleNum;
		bannerAssetID = res.bannerAssetID;
		assetData = res.assetData;
		for (int i = 0; i < MODE_NUM; i++)
		{
			mode[i] = new MusicSelectModeData();
		}
		foreach (MusicStageListMusic music in res.musicList)
		{
			MusicData data = new MusicData();
			data.name = music.music_name;
			data.newFlg = music.new_flg;
			data.musicID = music.music_id;
			data.kind = music.music_kind;
			data.kindID = music.music_kind_id;
			foreach (MusicStageListStage stage in music.stages)
			{
				MusicLevelData level = new MusicLevelData();
				level.stageID = stage.music_stage_id;
				level.energy = stage.energy;
				level.difficult = stage.difficulty;
				level.scoreMedal = stage.attainment_rank;
				level.comboMedal = stage.perfect_flg;
				level.clearMedal = stage.clear_flg;
				level.eventItem = stage.event_item;
				data.level[stage.stage_rank - 1] = level;
			}
			for (int i = 0; i < LEVEL_NUM; i++)
			{
				if (data.level[i] != null)
				{
					data.level[i].unlock = i == 0 || data.level[i - 1] == null || data.level[i - 1].clearMedal > 0;
				}
			}
			MusicSelectModeData modeData = mode[music.mode];
			if (modeData.musicDataList == null)
			{
				modeData.musicDataList = new List<MusicData>();
			}
			modeData.musicDataList.Add(data);
			modeData.musicNum = modeData.musicDataList.Count;
		}
	}
}
