/*
 * Per-stage outcome kept in StageEnd.user_stage: a perfect flag and the high score.
 */
using System;

public class ResultUserStage
{
	public ResultUserStage()
	{
	}

	// パーフェクトフラグ
	public Boolean perfect_flg
	{
		get;
		set;
	}

	// ハイスコア
	public int high_score
	{
		get;
		set;
	}
}
