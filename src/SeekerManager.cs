/*
 * Keeps three SequenceSeekers over the current song's note sequence and advances all of them each
 * playing frame by the beats elapsed. seekerJust follows the playback position, while seekerFront
 * runs markerEnterOffset beats ahead and seekerBack runs markerLeaveOffset beats behind.
 * BeginSequence loads the sequence into all three and offsets Front and Back, and Seek repositions
 * all three relative to one beat count.
 */
using UnityEngine;

public class SeekerManager : MonoBehaviour
{
	// 変数定義
	private MusicManager musicManager;	// ミュージックマネージャー
	
	// プレイヤーアクション用の各シーカーを定義する
	public SequenceSeeker seekerJust = new SequenceSeeker();
	public SequenceSeeker seekerFront = new SequenceSeeker();
	public SequenceSeeker seekerBack = new SequenceSeeker();
	
	// カーソルの比較用オフセットを定義する
	public float markerEnterOffset = 16.5f;
	public float markerLeaveOffset = -2.0f;
	
	// 初期化処理を行う
	void Start()
	{
		musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
	}
	
	// 更新処理を行う
	void Update()
	{
		// 楽曲を再生中の場合は再生時間の更新処理を行う
		if (musicManager.IsPlaying() == true)
		{
			// ビート数変化量を取得する
			float beatCountDifference = musicManager.BeatCountFromStart - musicManager.PreviousBeatCountFromStart;
			
			// 各シーカーの時間経過処理を行う
			seekerJust.ProceedTime(beatCountDifference);
			seekerBack.ProceedTime(beatCountDifference);
			seekerFront.ProceedTime(beatCountDifference);
		}
	}
	
	// 記録されている楽曲の各シーカーを初期化する
	public void BeginSequence()
	{
		// 楽曲情報がセットされた時刻にて各シーカーの初期化を行う
		seekerJust.SetSequence(musicManager.CurrentSongInfo.onBeatActionSequence);
		seekerBack.SetSequence(musicManager.CurrentSongInfo.onBeatActionSequence);
		seekerFront.SetSequence(musicManager.CurrentSongInfo.onBeatActionSequence);
		
		// マーカーのオフセットを考慮したシーク位置にずらす
		seekerBack.Seek(markerLeaveOffset);
		// seekerJust is not sought here; only the two offset seekers move.
		seekerFront.Seek(markerEnterOffset);
	}
	
	// 記録されている楽曲の各シーカーをシークする
	public void Seek(float beatCount)
	{
		// シークした際に各シーカーの初期化を行う
		seekerJust.Seek(beatCount);
		seekerBack.Seek(beatCount + markerLeaveOffset);
		seekerFront.Seek(beatCount + markerEnterOffset);
	}
}
