/*
 * Judges the player's input against the current song's notes every frame while music plays, and
 * drives the hit display, sound effects and score from the result. The first loop takes each entry
 * of InputManager.LastActionInfoList and matches it to the nearest unhit note on the input's line
 * or a neighbouring line. Tap, down and up notes are graded there by timing, while put and swipe
 * inputs are only recorded in the per-line lineMode state. The second loop walks the notes that
 * seekerJust has passed and removes notes that are already hit. It auto-plays notes when auto mode
 * is on, scores a MISS once a note leaves the bad tolerance, and resolves put and swipe notes from
 * lineMode. At the end of each playing frame, UpdateLineModeFadeTime lets recorded swipe states
 * lapse.
 */
using UnityEngine;

public class ScoringManager : MonoBehaviour
{
	// 各行の状態を表す変数定義
	private struct LineMode
	{
		// 各行ごとのスワイプ状態を表す
		public LineState FA;
		public LineState FB;
		public LineState FC;
		public LineState SA;
		public LineState SB;
		public LineState SC;
		public LineState TA;
		public LineState TB;
		public LineState TC;
	}

	// 行ごとのスワイプ状態を表す
	private struct LineState
	{
		/// <summary>
		/// Set to PUT by a TAP input matched to a PUT note, and to SWIPE by a SWIPE input matched
		/// to any swipe note. It is cleared to NONE when a PUT note on the line passes, or when a
		/// swipe's FadeTime runs out.
		/// </summary>
		public GestureEnum GestureType;
		/// <summary>
		/// Number of swipe notes hit whose target line, named by optionParamString1, is this line.
		/// A SWIPE_END compares it with its two thresholds and then resets it to 0.
		/// </summary>
		public float ActualResult;
		/// <summary>
		/// Beats left before a SWIPE state lapses. It is set to TimingErrorToleranceBad when a
		/// swipe is recorded, decremented each playing frame, and zero for any other gesture.
		/// </summary>
		public float FadeTime;
	}
	
	// 変数定義
	private MusicManager musicManager;
	private SEManagerConnecter seManagerConnecter;
	private InputManager inputManager;
	private SeekerManager seekerManager;
	private PlayingGUIManager playingGUIManager;
	/// <summary>
	/// Holds state only for the nine lines FA to TC. The in-between lines FD to TE have no entry;
	/// GetLineModeGesture derives them from the stored lines on either side.
	/// </summary>
	private LineMode lineMode;
	
	// 初期化処理
	void Start()
	{
		// Each lookup needs a scene object with exactly this name. GameObject.Find returns null
		// otherwise, and the chained GetComponent call then throws inside Start.
		musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		seManagerConnecter = GameObject.Find("Connecter").GetComponent<SEManagerConnecter>();
		inputManager = GameObject.Find("InputManager").GetComponent<InputManager>();
		seekerManager = GameObject.Find("SeekerManager").GetComponent<SeekerManager>();
		playingGUIManager = GameObject.Find("PlayingGUIManager").GetComponent<PlayingGUIManager>();
	}
	
	// 更新処理
	void Update()
	{
		// 楽曲が再生中の場合はスコア判定処理を行う
		if (musicManager.IsPlaying() == true)
		{
			// インプットされている各アクション入力情報を照合する
			foreach (OnBeatActionInfo dummyOnBeatActionInfo in inputManager.LastActionInfoList)
			{
				// プレイヤーアクション入力情報に最も近い譜面情報のインデックスを取得する
				int nearestActionInfoIndex = GetNearestPlayerActionInfoIndex(dummyOnBeatActionInfo);
				// -1 means that neither search around the seeker found an unhit note on the
				// input's line or a neighbouring line, so the input has nothing to judge.
				// Otherwise timingError below is input beatTiming minus note beatTiming, so an
				// early input is negative. Judge grades its absolute value against the Elegant,
				// Good and Bad tolerances in that order, and CheckBarrier may then lift the grade.
				if (nearestActionInfoIndex == -1)
				{
					// The branches below pair note kinds with input kinds. A TAP or DOWN note
					// takes a TAP input, and an UP note takes an UP input. A PUT note takes a TAP,
					// which marks the input's line as PUT, and any swipe note takes a SWIPE, which
					// marks the line as SWIPE. Other pairings do nothing. A MISS on a TAP or DOWN
					// note only plays a miss sound and scores nothing here, while an UP is scored
					// whatever its grade.
					continue;
				}
				
				// 照合データ1として取得対象の譜面情報から楽曲リズムに合わせて発生するアクションの情報を取得する
				OnBeatActionInfo compareData1 = musicManager.CurrentSongInfo.onBeatActionSequence[nearestActionInfoIndex];
				
				// 照合データ2として取得対象の譜面情報から楽曲リズムに合わせて発生するアクションの情報を取得する
				OnBeatActionInfo compareData2 = dummyOnBeatActionInfo;
				
				// タイミングの誤差を取得する
				float timingError = compareData2.beatTiming - compareData1.beatTiming;
				
				// 照合データ1が指定アクションの場合
				if (compareData1.beatGesture == GestureEnum.TAP)
				{
					// 照合データ2が指定アクションの場合は判定処理を行う
					if (compareData2.beatGesture == GestureEnum.TAP)
					{
						// 判定を取得する
						JudgmentEnum judgment = Judge(timingError);
						
						// バリアの判定を確認する
						judgment = CheckBarrier(judgment);
						
						// 判定がミス以外の場合
						if (judgment != JudgmentEnum.MISS)
						{
							// ステージ演出有効化フラグが有効の場合
							if (StageData.StageEffectEnabled == true)
							{
								// ヒットした画像オブジェクト上にエフェクトを生成する
								playingGUIManager.CreateHitEffect(nearestActionInfoIndex);
							}
							
							// 行に線を表示する
							playingGUIManager.RythmHitEffect(nearestActionInfoIndex, compareData1.beatGesture);
							
							// 判定表示を行う
							playingGUIManager.DisplayScoreMessage(judgment);
							
							// 得点計算を行う
							StageData.CalculateScore(compareData1.beatPoint, judgment);
							
							// ヒット音を再生する
							seManagerConnecter.ManageSE(SEManageID.TAP);
						}
						else
						{
							// ミス音を再生する
							seManagerConnecter.ManageSE(SEManageID.TAP_MISS);
						}
					}
				}
				// 照合データ1が指定アクションの場合
				else if (compareData1.beatGesture == GestureEnum.DOWN)
				{
					// 照合データ2が指定アクションの場合は判定処理を行う
					if (compareData2.beatGesture == GestureEnum.TAP)
					{
						// 判定を取得する
						JudgmentEnum judgment = Judge(timingError);
						
						// バリアの判定を確認する
						judgment = CheckBarrier(judgment);
						
						// 判定がミス以外の場合の場合
						if (judgment != JudgmentEnum.MISS)
						{
							// ステージ演出有効化フラグが有効の場合
							if (StageData.StageEffectEnabled == true)
							{
								// ヒットした画像オブジェクト上にエフェクトを生成する
								playingGUIManager.CreateHitEffect(nearestActionInfoIndex);
							}
							
							// 行に線を表示する
							playingGUIManager.RythmHitEffect(nearestActionInfoIndex, compareData1.beatGesture);
							
							// 判定表示を行う
							playingGUIManager.DisplayScoreMessage(judgment);
							
							// 得点計算を行う
							StageData.CalculateScore(compareData1.beatPoint, judgment);
							
							// サスペンド音を再生する
							seManagerConnecter.ManageSE(SEManageID.SUSPEND);
							
							// ステージ演出有効化フラグが有効の場合
							if (StageData.StageEffectEnabled == true)
							{
								// 紙吹雪の開始処理を行う
								playingGUIManager.CreateDownEffect(compareData2.beatLine);
							}
							
							// サスペンドループ音を再生する
							seManagerConnecter.ManageSE(SEManageID.SUSPEND_LOOP_START);
						}
						else
						{
							// サスペンドミス音を再生する
							seManagerConnecter.ManageSE(SEManageID.SUSPEND_MISS);
						}
					}
				}
				// 照合データ1が指定アクションの場合
				else if (compareData1.beatGesture == GestureEnum.UP)
				{
					// 照合データ2が指定アクションの場合は判定処理を行う
					if (compareData2.beatGesture == GestureEnum.UP)
					{
						// 判定を取得する
						JudgmentEnum judgment = Judge(timingError);
						
						// バリアの判定を確認する
						judgment = CheckBarrier(judgment);
						
						// ステージ演出有効化フラグが有効の場合
						if (StageData.StageEffectEnabled == true)
						{
							// 紙吹雪の終了処理を行う
							playingGUIManager.StopDownEffect(compareData2.beatLine);
							
							// 判定がミス以外の場合の場合
							if (judgment != JudgmentEnum.MISS)
							{
								// ヒットした画像オブジェクト上にエフェクトを生成する
								playingGUIManager.CreateHitEffect(nearestActionInfoIndex);
							}
						}
						
						// 行に線を表示する
						playingGUIManager.RythmHitEffect(nearestActionInfoIndex, compareData1.beatGesture);
						
						// 判定表示を行う
						playingGUIManager.DisplayScoreMessage(judgment);
						
						// 得点計算を行う
						StageData.CalculateScore(compareData1.beatPoint, judgment);
						
						// サスペンド音を再生する
						seManagerConnecter.ManageSE(SEManageID.SUSPEND);
						
						// サスペンドループ終了音を再生する
						seManagerConnecter.ManageSE(SEManageID.SUSPEND_LOOP_END);
					}
				}
				// 照合データ1が指定アクションの場合
				else if (compareData1.beatGesture == GestureEnum.PUT_START)
				{
					// An input whose nearest note is a PUT_START is dropped. That note is never
					// judged; the passed-note loop only draws its line.
					continue;
				}
				// 照合データ1が指定アクションの場合
				else if (compareData1.beatGesture == GestureEnum.PUT)
				{
					// 照合データ2が指定アクションの場合は判定処理を行う
					if (compareData2.beatGesture == GestureEnum.TAP)
					{
						// 出現している魔方陣を削除する
						playingGUIManager.DeleteEffectOnImageObject(compareData2.beatLine);
						
						// セットする場合の記録を行う
						SetLineModeGesture(compareData2.beatLine, GestureEnum.PUT);
						
						// セット音を再生する
						seManagerConnecter.ManageSE(SEManageID.PUT_SET);
					}
				}
				// 照合データ1が指定アクションの場合
				else if ((compareData1.beatGesture == GestureEnum.SWIPE_START)
					  || (compareData1.beatGesture == GestureEnum.SWIPE)
					  || (compareData1.beatGesture == GestureEnum.SWIPE_END))
				{
					// 照合データ2が指定アクションの場合は判定処理を行う
					if (compareData2.beatGesture == GestureEnum.SWIPE)
					{
						// スワイプする方式を記録する
						SetLineModeGesture(compareData2.beatLine, GestureEnum.SWIPE);
					}
				}
			}

			// シーク地点より前にある各アクション情報を照合する
			for (int i = seekerManager.seekerJust.passedIndexList.Count - 1; 0 <= i; i--)
			{
				// シーク地点より前にあるアクション情報のインデックスを取得する
				int actionInfoIndex = seekerManager.seekerJust.passedIndexList[i];

				// スコア判定処理済みの場合は判定を行わない
				if (playingGUIManager.CheckPreviousHit(actionInfoIndex) == true)
				{
					// 判定済みリストからデータを削除する
					seekerManager.seekerJust.passedIndexList.RemoveAt(i);
					// Already-hit notes leave the list before any judging, so they are never
					// scored twice. The loop runs from the end so that RemoveAt(i) cannot shift
					// entries not yet visited.
					continue;
				}
				
				// 照合データ2として実際に発生する譜面情報を取得する
				OnBeatActionInfo compareData2 = musicManager.CurrentSongInfo.onBeatActionSequence[actionInfoIndex];

				// 照合データ2のアクションがタップの場合
				if (compareData2.beatGesture == GestureEnum.TAP)
				{
					// オート使用フラグが有効の場合
					if (StageData.AutoModeFlag == true)
					{
						// 判定を取得する
						JudgmentEnum judgment = JudgmentEnum.ELEGANT;
						
						// ステージ演出有効化フラグが有効の場合
						if (StageData.StageEffectEnabled == true)
						{
							// ヒットした画像オブジェクト上にエフェクトを生成する
							playingGUIManager.CreateHitEffect(actionInfoIndex);
						}
						
						// 行に線を表示する
						playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
						
						// 判定表示を行う
						playingGUIManager.DisplayScoreMessage(judgment);
						
						// 得点計算を行う
						StageData.CalculateScore(compareData2.beatPoint, judgment);
						
						// ヒット音を再生する
						seManagerConnecter.ManageSE(SEManageID.TAP);
					}
					else
					{
						// 譜面アクション情報に許容時間内のプレイヤーアクション入力情報があるかを確認する
						if (CheckTolerance(compareData2.beatTiming) == true)
						{
							// 判定処理を行わない
							continue;
						}
						
						// ミスを取得する
						JudgmentEnum judgment = JudgmentEnum.MISS;
						
						// 行に線を表示する
						playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
						
						// 判定表示を行う
						playingGUIManager.DisplayScoreMessage(judgment);
						
						// 得点計算を行う
						StageData.CalculateScore(compareData2.beatPoint, judgment);
					}
				}
				// 照合データ2のアクションがダウンの場合
				else if (compareData2.beatGesture == GestureEnum.DOWN)
				{
					// オート使用フラグが有効の場合
					if (StageData.AutoModeFlag == true)
					{
						// 判定を取得する
						JudgmentEnum judgment = JudgmentEnum.ELEGANT;
						
						// ステージ演出有効化フラグが有効の場合
						if (StageData.StageEffectEnabled == true)
						{
							// ヒットした画像オブジェクト上にエフェクトを生成する
							playingGUIManager.CreateHitEffect(actionInfoIndex);
						}
						
						// 行に線を表示する
						playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
						
						// 判定表示を行う
						playingGUIManager.DisplayScoreMessage(judgment);
						
						// 得点計算を行う
						StageData.CalculateScore(compareData2.beatPoint, judgment);
						
						// サスペンド音を再生する
						seManagerConnecter.ManageSE(SEManageID.SUSPEND);
						
						// ステージ演出有効化フラグが有効の場合
						if (StageData.StageEffectEnabled == true)
						{
							// 紙吹雪の開始処理を行う
							playingGUIManager.CreateDownEffect(compareData2.beatLine);
						}
						
						// サスペンドループ音を再生する
						seManagerConnecter.ManageSE(SEManageID.SUSPEND_LOOP_START);
					}
					else
					{
						// 譜面アクション情報に許容時間内のプレイヤーアクション入力情報があるかを確認する
						if (CheckTolerance(compareData2.beatTiming) == true)
						{
							// 判定処理を行わない
							continue;
						}
						
						// ミスを取得する
						JudgmentEnum judgment = JudgmentEnum.MISS;
						
						// 行に線を表示する
						playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
						
						// 判定表示を行う
						playingGUIManager.DisplayScoreMessage(judgment);
						
						// 得点計算を行う
						StageData.CalculateScore(compareData2.beatPoint, judgment);


						// ダウンを叩くタイミングがまだ来ない場合はアップの判定も行う
						int nextActionInfoIndex = GetNextPlayerActionInfoIndex(compareData2.beatLine);
						// The index comes from GetNextPlayerActionInfoIndex, which falls back to 0
						// when no unhit note on this line is found. A missed hold start also
						// scores that note with the same MISS, when it is the hold's end (an UP):
						// an end already judged leaves the lane's other notes to be played.
						OnBeatActionInfo nextActionInfo = musicManager.CurrentSongInfo.onBeatActionSequence[nextActionInfoIndex];
						float nextBeatPoint = nextActionInfo.beatPoint;
						LineEnum nextBeatLine = nextActionInfo.beatLine;
						GestureEnum nextGesture = nextActionInfo.beatGesture;
						
						// The extra MISS for the hold's end goes to the score without a second
						// DisplayScoreMessage, so one MISS is shown for both notes.
						if (nextGesture == GestureEnum.UP && nextBeatLine == compareData2.beatLine)
						{
							// 行に線を表示する
							playingGUIManager.RythmHitEffect(nextActionInfoIndex, nextGesture);
							
							// 得点計算を行う
							StageData.CalculateScore(nextBeatPoint, judgment);
						}
					}
				}
				// 照合データ2のアクションがアップの場合
				else if (compareData2.beatGesture == GestureEnum.UP)
				{
					// オート使用フラグが有効の場合
					if (StageData.AutoModeFlag == true)
					{
						// 判定を取得する
						JudgmentEnum judgment = JudgmentEnum.ELEGANT;
						
						// ステージ演出有効化フラグが有効の場合
						if (StageData.StageEffectEnabled == true)
						{
							// 紙吹雪の終了処理を行う
							playingGUIManager.StopDownEffect(compareData2.beatLine);
							
							// ヒットした画像オブジェクト上にエフェクトを生成する
							playingGUIManager.CreateHitEffect(actionInfoIndex);
						}
						
						// 行に線を表示する
						playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
						
						// 判定表示を行う
						playingGUIManager.DisplayScoreMessage(judgment);
						
						// 得点計算を行う
						StageData.CalculateScore(compareData2.beatPoint, judgment);
						
						// サスペンド音を再生する
						seManagerConnecter.ManageSE(SEManageID.SUSPEND);
						
						// サスペンドループ終了音を再生する
						seManagerConnecter.ManageSE(SEManageID.SUSPEND_LOOP_END);
					}
					else
					{
						// 譜面アクション情報に許容時間内のプレイヤーアクション入力情報があるかを確認する
						if (CheckTolerance(compareData2.beatTiming) == true)
						{
							// 判定処理を行わない
							continue;
						}
						
						// ミスを取得する
						JudgmentEnum judgment = JudgmentEnum.MISS;
						
						// ステージ演出有効化フラグが有効の場合
						if (StageData.StageEffectEnabled == true)
						{
							// 紙吹雪の終了処理を行う
							playingGUIManager.StopDownEffect(compareData2.beatLine);
						}
						
						// 行に線を表示する
						playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
						
						// 判定表示を行う
						playingGUIManager.DisplayScoreMessage(judgment);
						
						// 得点計算を行う
						StageData.CalculateScore(compareData2.beatPoint, judgment);
						
						// サスペンドループ終了音を再生する
						seManagerConnecter.ManageSE(SEManageID.SUSPEND_LOOP_END);
					}
				}
				
				// 照合データ2のアクションが発生開始の場合
				else if (compareData2.beatGesture == GestureEnum.PUT_START)
				{
					// 行に線を表示する
					playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
				}
				// 照合データ2のアクションが発生の場合
				else if (compareData2.beatGesture == GestureEnum.PUT)
				{
					// オート使用フラグが有効の場合
					JudgmentEnum judgment;
					// A PUT note is ELEGANT when an earlier TAP matched to it left the line marked
					// PUT, or when auto mode is on, and MISS otherwise. There is no CheckTolerance
					// wait and no CheckBarrier here, so the note is graded on the first frame it
					// appears in passedIndexList.
					if ((GetLineModeGesture(compareData2.beatLine) == GestureEnum.PUT) || (StageData.AutoModeFlag == true))
					{
						judgment = JudgmentEnum.ELEGANT;
					}
					else
					{
						judgment = JudgmentEnum.MISS;
					}
					
					// Clearing to NONE uses up the mark, so a later PUT on this line needs a new
					// TAP. SetLineModeGesture also zeroes FadeTime for any gesture other than
					// SWIPE.
					SetLineModeGesture(compareData2.beatLine, GestureEnum.NONE);
				
					// 出現している魔方陣を削除する
					playingGUIManager.DeleteEffectOnImageObject(compareData2.beatLine);
						
					// ステージ演出有効化フラグが有効の場合
					if (StageData.StageEffectEnabled == true)
					{
						// ヒットした画像オブジェクト上にエフェクトを生成する
						if (judgment != JudgmentEnum.MISS)
						{
							// The hit effect appears only for ELEGANT, the single non-MISS grade
							// this branch can produce.
							playingGUIManager.CreateHitEffect(actionInfoIndex);
						}
					}
					
					
					// 行に線を表示する
					playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
					
					// 判定表示を行う
					playingGUIManager.DisplayScoreMessage(judgment);
					
					// 得点計算を行う
					StageData.CalculateScore(compareData2.beatPoint, judgment);
				}
				
				// 照合データ2のアクションがスワイプ開始の場合
				else if ((compareData2.beatGesture == GestureEnum.SWIPE_START)
					  || (compareData2.beatGesture == GestureEnum.SWIPE))
				{
					// オート使用フラグが有効の場合
					if ((GetLineModeGesture(compareData2.beatLine) == GestureEnum.SWIPE) || (StageData.AutoModeFlag == true))
					{
						// 隣接する行にスワイプを記録する
						string changeLineString = compareData2.optionParamString1;
						// The count goes to the line named by optionParamString1, not to the
						// note's own beatLine. SWIPE_END reads the same target line.
						LineEnum changeLine = PlayerAction.ConvertStringToLineEnum(changeLineString);
						// Each SWIPE_START or SWIPE note reached while the line reads SWIPE adds
						// 1.0. A missed one is never scored on its own: once outside the tolerance
						// it only gets its line drawn, and the chain's score comes from SWIPE_END
						// alone.
						SetLineModeActualResult(changeLine, GetLineModeActualResult(changeLine) + 1.0f);

						// ステージ演出有効化フラグが有効の場合
						if (StageData.StageEffectEnabled == true)
						{
							// ヒットした画像オブジェクト上にエフェクトを生成する
							playingGUIManager.CreateHitEffect(actionInfoIndex);
						}
						
						// Only the sound depends on the note kind. Both kinds add the same 1.0 to
						// the target line.
						if (compareData2.beatGesture == GestureEnum.SWIPE_START)
						{
							// スワイプ音を再生する
							seManagerConnecter.ManageSE(SEManageID.SWIPE_START);
						}
						else if (compareData2.beatGesture == GestureEnum.SWIPE)
						{
							// スワイプ音を再生する
							seManagerConnecter.ManageSE(SEManageID.SWIPE);
						}
					}
					else
					{
						// 譜面アクション情報に許容時間内のプレイヤーアクション入力情報があるかを確認する
						if (CheckTolerance(compareData2.beatTiming) == true)
						{
							// 判定処理を行わない
							continue;
						}
					}
					
					// 行に線を表示する
					playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
				}
				
				// 照合データ2のアクションがスワイプ終了の場合
				else if (compareData2.beatGesture == GestureEnum.SWIPE_END)
				{
					// 判定の許容パーセントを取得する
					float percentElegant = compareData2.optionParamFloat1;
					
					// 判定の許容パーセントを取得する
					float percentGood = compareData2.optionParamFloat2;
					
					// 隣接する行の文字列を取得する
					string changeLineString = compareData2.optionParamString1;
					
					// 隣接する行を変換する
					LineEnum changeLine = PlayerAction.ConvertStringToLineEnum(changeLineString);
					
					// オート使用フラグが有効の場合
					if ((GetLineModeGesture(compareData2.beatLine) == GestureEnum.SWIPE) || (StageData.AutoModeFlag == true))
					{
						// 隣接する行にスワイプを記録する
						SetLineModeActualResult(changeLine, GetLineModeActualResult(changeLine) + 1.0f);

						// スワイプ終了音を再生する
						seManagerConnecter.ManageSE(SEManageID.SWIPE_END);
					}
					else
					{
						// 譜面アクション情報に許容時間内のプレイヤーアクション入力情報があるかを確認する
						if (CheckTolerance(compareData2.beatTiming) == true)
						{
							// 判定処理を行わない
							continue;
						}
					}

					// 判定を取得する
					JudgmentEnum judgment;
					// Holds the count of swipe notes hit toward changeLine, including this
					// SWIPE_END when the branch above added to it.
					float percentage = GetLineModeActualResult(changeLine);
					// The thresholds are checked from the top, so ELEGANT wins when both are met.
					// With optionParamFloat1 = 4 and optionParamFloat2 = 2, a count of 3 gives
					// GOOD, 4 or more gives ELEGANT, 1 gives BAD, and 0 gives MISS.
					if (percentElegant <= percentage)
					{
						judgment = JudgmentEnum.ELEGANT;
					}
					else if (percentGood <= percentage)
					{
						judgment = JudgmentEnum.GOOD;
					}
					else if (0 < percentage)
					{
						judgment = JudgmentEnum.BAD;
					}
					else
					{
						judgment = JudgmentEnum.MISS;
					}
					
					// バリアの判定を確認する
					judgment = CheckBarrier(judgment);
					
					// スワイプ状態を削除する
					SetLineModeActualResult(changeLine, 0.0f);
					
					// ステージ演出有効化フラグが有効の場合
					if ((StageData.StageEffectEnabled == true)
					&&  (judgment != JudgmentEnum.MISS))
					{
						// ヒットした画像オブジェクト上にエフェクトを生成する
						playingGUIManager.CreateHitEffect(actionInfoIndex);
					}
					
					// 行に線を表示する
					playingGUIManager.RythmHitEffect(actionInfoIndex, compareData2.beatGesture);
					
					// 判定表示を行う
					playingGUIManager.DisplayScoreMessage(judgment);

					// 得点計算を行う
					StageData.CalculateScore(compareData2.beatPoint, judgment);
				}
				
				// Every note that reaches this point is removed, whether judged, auto-played or
				// only drawn. The earlier continue statements after CheckTolerance leave the index
				// in place, so the note is checked again each frame until its tolerance window
				// closes.
				seekerManager.seekerJust.passedIndexList.RemoveAt(i);
			}
			
			// フェードタイムを更新する
			UpdateLineModeFadeTime();
		}
	}
	
	// シーケンスシーカーの次に待機するインデックスを取得する
	public int GetSequenceSeekerNextIndex()
	{
		// Returns seekerJust.NextIndex, the same index the search methods below start from.
		return seekerManager.seekerJust.NextIndex;
	}
	
	// 指定行での譜面情報のインデックスを取得する
	public int GetCombinationActionInfoIndex(LineEnum actionType, int startIndex)
	{
		SongInfo songInfo = musicManager.CurrentSongInfo;
		
		// 指示された行の譜面情報のインデックスを特定する
		int actionInfoIndex = startIndex + 1;
		// Searches forward from the note after startIndex for the first note whose beatLine equals
		// actionType exactly; neighbouring lines do not count.
		for (; actionInfoIndex < songInfo.onBeatActionSequence.Count; actionInfoIndex++)
		{
			if (songInfo.onBeatActionSequence[actionInfoIndex].beatLine == actionType)
			{
				break;
			}
		}
		
		// 見つからない場合は最後の譜面情報を取得する
		if (!(actionInfoIndex < songInfo.onBeatActionSequence.Count))
		{
			// With no match the result is Count - 1, the same value a match on the final note
			// gives. For example, with Count 10 and startIndex 9 the loop never runs and 9 is
			// returned; an empty sequence yields -1.
			actionInfoIndex = songInfo.onBeatActionSequence.Count - 1;
		}
		
		return actionInfoIndex;
	}
	
	// 指示された行でのスワイプ譜面情報のインデックスを取得する
	public int GetSwipeNeighborActionInfoIndex(LineEnum group, int startIndex)
	{
		SongInfo songInfo = musicManager.CurrentSongInfo;
		
		// 指示された行の譜面情報のインデックスを特定する
		int actionInfoIndex = startIndex + 1;
		// Looks forward for the first SWIPE or SWIPE_END note whose optionParamString1 names the
		// line group. The note's own beatLine is not checked.
		for (; actionInfoIndex < songInfo.onBeatActionSequence.Count; actionInfoIndex++)
		{
			// スワイプする行であるかを確認する
			if ((songInfo.onBeatActionSequence[actionInfoIndex].beatGesture == GestureEnum.SWIPE)
			||  (songInfo.onBeatActionSequence[actionInfoIndex].beatGesture == GestureEnum.SWIPE_END))
			{
				// スワイプ行が指示された行であるかを確認する
				if (PlayerAction.ConvertStringToLineEnum(songInfo.onBeatActionSequence[actionInfoIndex].optionParamString1) == group)
				{
					break;
				}
			}
		}
		
		// 見つからない場合は最初の譜面情報を取得する
		if (!(actionInfoIndex < songInfo.onBeatActionSequence.Count))
		{
			// With no match, 0 is returned, so index 0 also stands for not found.
			actionInfoIndex = 0;
		}
		
		return actionInfoIndex;
	}
	
	// 次に入力するべきプレイヤーアクション入力情報のインデックスを取得する
	public int GetNextPlayerActionInfoIndex(LineEnum actionType)
	{
		SongInfo songInfo = musicManager.CurrentSongInfo;

		// 返却用インデックスを初期化する
		int returnActionInfoIndex = 0;
		
		// シーケンスシーカーの待機中のインデックス値を取得する
		int actionInfoSeekerIndex = seekerManager.seekerJust.NextIndex;

		// 譜面情報の検索用変数を定義する
		OnBeatActionInfo dummyOnBeatActionInfo = null;

		// 譜面情報の検索用変数を定義する
		OnBeatActionInfo dummyOnBeatActionInfo1 = null;
		
		// シーケンスシーカーの待機中のインデックス値を取得する
		int loopindex_1 = seekerManager.seekerJust.NextIndex - 1;
		int loopindex_2 = seekerManager.seekerJust.NextIndex;

		// The backward search runs only once the seeker has passed at least one note. It finds the
		// latest unhit note on actionType before NextIndex.
		if (actionInfoSeekerIndex > 0)
		{
			for (; 0 <= loopindex_1; loopindex_1--)
			{
				if (songInfo.onBeatActionSequence[loopindex_1].beatLine == actionType &&
				    !playingGUIManager.CheckPreviousHit (loopindex_1)) {
					dummyOnBeatActionInfo = songInfo.onBeatActionSequence[loopindex_1];
					break;
				}
			}
			
			// 取得済みの場合
			if (dummyOnBeatActionInfo != null) {
				// The backward match is kept even when it is outside tolerance, so it becomes the
				// result if the forward search finds nothing.
				returnActionInfoIndex = loopindex_1;
				
				// A passed note still inside the bad window is preferred over any upcoming one.
				// For example, with TimingErrorToleranceBad 0.5 and a note 0.3 beats ago, 0.5 >
				// 0.3 holds and it is returned at once.
				if (CheckTolerance (dummyOnBeatActionInfo.beatTiming) == true) {
					return returnActionInfoIndex;
				}
			}
		}
		
		// 待機中から譜面情報の終端まで検索する
		for (; loopindex_2 < songInfo.onBeatActionSequence.Count; loopindex_2++)
		{
			// The forward search takes the first unhit note on actionType at or after NextIndex.
			if (songInfo.onBeatActionSequence[loopindex_2].beatLine == actionType &&
				!playingGUIManager.CheckPreviousHit (loopindex_2))
			{
				dummyOnBeatActionInfo1 = songInfo.onBeatActionSequence[loopindex_2];
				break;
			}
		}
		
		// 取得済みの場合
		if (dummyOnBeatActionInfo1 != null)
		{
			returnActionInfoIndex = loopindex_2;
		}
		
		// The order of preference is a passed note in tolerance, then the next upcoming unhit
		// note, then the latest passed unhit note, then 0.
		return returnActionInfoIndex;
	}
	
	
	// 比較するデータの譜面情報のインデックスを取得する
	private int GetNearestPlayerActionInfoIndex(OnBeatActionInfo actionInfo)
	{
		// 行での識別を取得する
		LineEnum line = actionInfo.beatLine;
		
		// 発生タイミングを取得する
		float baatTiming = actionInfo.beatTiming;
		
		// 楽曲情報を取得する
		SongInfo songInfo = musicManager.CurrentSongInfo;

		// 返却用に変数を初期化する
		int returnActionInfoIndex = -1;

		// 待機マーカーから検索を行う指標を定義する
		OnBeatActionInfo dummyOnBeatActionInfo1 = null;
		OnBeatActionInfo dummyOnBeatActionInfo2 = null;

		// 移動対象となる譜面マーカーを特定するまでループを行う

		// シーカーの待機中から譜面情報の終端まで見ていく
		int serchStart1 = seekerManager.seekerJust.NextIndex;
		int serchStart2 = seekerManager.seekerJust.NextIndex - 1;
		// The forward search takes the first unhit note at or after NextIndex on the input's line
		// or one of its neighbours, as CheckNeighborMatch defines them. serchStart2 starts at
		// NextIndex - 1, so the backward loop is skipped when NextIndex is 0.
		for (; serchStart1 < songInfo.onBeatActionSequence.Count; serchStart1++)
		{
			// 指定する行のアクションデータであるかを確認する
			if (CheckNeighborMatch(line, songInfo.onBeatActionSequence[serchStart1].beatLine))
			{
				// Hit notes are skipped rather than ending the search, so the match is the first
				// unhit note on a matching line.
				if (playingGUIManager.CheckPreviousHit(serchStart1) == false)
				{
					dummyOnBeatActionInfo1 = songInfo.onBeatActionSequence[serchStart1];
					break;
				}
			}
		}
			
		// シーカーの待機中から譜面情報の先端まで見ていく
		for (; 0 <= serchStart2; serchStart2--)
		{
			// 指定する行のアクションデータであるかを確認する
			if (CheckNeighborMatch(line, songInfo.onBeatActionSequence[serchStart2].beatLine))
			{
				// The backward search mirrors the forward one, taking the latest unhit note on a
				// matching line before NextIndex.
				if (playingGUIManager.CheckPreviousHit(serchStart2) == false)
				{ 
				dummyOnBeatActionInfo2 = songInfo.onBeatActionSequence[serchStart2];
				break;
				}
			}
		}

		// もし両方のデータがある場合
		if ((dummyOnBeatActionInfo1 != null) && (dummyOnBeatActionInfo2 != null))
		{
			// 待機中の検索結果がタイミングに近い場合
			if ((dummyOnBeatActionInfo1.beatTiming - baatTiming) < (baatTiming - dummyOnBeatActionInfo2.beatTiming))
			{
				// 待機中のデータを採用する
				returnActionInfoIndex = serchStart1;
			}
			else
			{
				// 待機済みから検索したデータを採用する
				returnActionInfoIndex = serchStart2;
			}
		}
		// もし待機中から検索したデータがある場合
		else if ((dummyOnBeatActionInfo1 != null) && (dummyOnBeatActionInfo2 == null))
		{
			// 待機中から検索したデータを採用する
			returnActionInfoIndex = serchStart1;
		}
		// もし待機が消化済みから検索したデータがある場合
		else if ((dummyOnBeatActionInfo1 == null) && (dummyOnBeatActionInfo2 != null))
		{
			// 待機が消化済みから検索したデータを採用する
			returnActionInfoIndex = serchStart2;
		}
		
		// When both candidates exist, the later one wins only if it is strictly closer. For
		// example, an input at 10.0 with notes at 10.4 and 9.8 compares 0.4 < 0.2, which is false,
		// so the earlier note is returned. There is no distance cap, so a far note is still
		// returned and Judge grades its error. The result is -1 only when both searches fail.
		return returnActionInfoIndex;
	}
	
	// 比較する行の隣接行であるかを確認する
	private bool CheckNeighborMatch(LineEnum tapAreaLine, LineEnum markerLine)
	{
		// 隣接の結果を定義する
		bool result = false;
		
		// もしタップ地点とデータの行が一致する場合
		if (tapAreaLine == markerLine)
		{
			result = true;
		}
		else
		{
			// Each tap line FA to TC matches itself and the in-between lines next to it. Each of
			// FD to TE is shared by two tap lines; for example, FE matches both FB and FC. FA and
			// TC have only one extra line. A tapAreaLine of FD to TE reaches default and matches
			// only itself.
			switch (tapAreaLine)
			{
			case LineEnum.FA:
				if (markerLine == LineEnum.FD)
				{
					result = true;
				}
				break;

			case LineEnum.FB:
				if ((markerLine == LineEnum.FD) || (markerLine == LineEnum.FE))
				{
					result = true;
				}
				break;

			case LineEnum.FC:
				if ((markerLine == LineEnum.FE) || (markerLine == LineEnum.FF))
				{
					result = true;
				}
				break;

			case LineEnum.SA:
				if ((markerLine == LineEnum.FF) || (markerLine == LineEnum.SD))
				{
					result = true;
				}
				break;
				
			case LineEnum.SB:
				if ((markerLine == LineEnum.SD) || (markerLine == LineEnum.SE))
				{
					result = true;
				}
				break;
				
			case LineEnum.SC:
				if ((markerLine == LineEnum.SE) || (markerLine == LineEnum.SF))
				{
					result = true;
				}
				break;

			case LineEnum.TA:
				if ((markerLine == LineEnum.SF) || (markerLine == LineEnum.TD))
				{
					result = true;
				}
				break;

			case LineEnum.TB:
				if ((markerLine == LineEnum.TD) || (markerLine == LineEnum.TE))
				{
					result = true;
				}
				break;

			case LineEnum.TC:
				if (markerLine == LineEnum.TE)
				{
					result = true;
				}
				break;
				
			default:
				break;
			}
		}
		
		return result;
	}
	
	// 行での状態を記録する
	private void SetLineModeGesture(LineEnum actionType, GestureEnum gestureType)
	{
		// Only the nine stored lines are written; FD to TE or any other line reaches default and
		// is ignored. A SWIPE gets TimingErrorToleranceBad beats of life, and a fresh SWIPE input
		// resets that time.
		switch (actionType)
		{
		case LineEnum.FA:
			lineMode.FA.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.FA.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.FA.FadeTime = 0.0f;
			}
			break;
			
		case LineEnum.FB:
			lineMode.FB.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.FB.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.FB.FadeTime = 0.0f;
			}
			break;
			
		case LineEnum.FC:
			lineMode.FC.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.FC.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.FC.FadeTime = 0.0f;
			}
			break;
			
		case LineEnum.SA:
			lineMode.SA.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.SA.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.SA.FadeTime = 0.0f;
			}
			break;
			
		case LineEnum.SB:
			lineMode.SB.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.SB.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.SB.FadeTime = 0.0f;
			}
			break;
			
		case LineEnum.SC:
			lineMode.SC.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.SC.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.SC.FadeTime = 0.0f;
			}
			break;
			
		case LineEnum.TA:
			lineMode.TA.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.TA.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.TA.FadeTime = 0.0f;
			}
			break;
			
		case LineEnum.TB:
			lineMode.TB.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.TB.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.TB.FadeTime = 0.0f;
			}
			break;

		case LineEnum.TC:
			lineMode.TC.GestureType = gestureType;
			if (gestureType == GestureEnum.SWIPE)
			{
				lineMode.TC.FadeTime = StageData.TimingErrorToleranceBad;
			}
			else
			{
				lineMode.TC.FadeTime = 0.0f;
			}
			break;

		default:
			break;
		}
	}
	
	// 行での状態を取得する
	private GestureEnum GetLineModeGesture(LineEnum actionType)
	{
		GestureEnum actionState;
		
		// Stored lines return their own gesture. Each in-between line reports SWIPE when either
		// neighbouring stored line is swiping and NONE otherwise, never PUT. For example, a swipe
		// recorded on SA makes both FF and SD read SWIPE.
		switch (actionType)
		{
		case LineEnum.FA:
			actionState = lineMode.FA.GestureType;
			break;
			
		case LineEnum.FB:
			actionState = lineMode.FB.GestureType;
			break;
			
		case LineEnum.FC:
			actionState = lineMode.FC.GestureType;
			break;

		case LineEnum.FD:
			if ((lineMode.FA.GestureType == GestureEnum.SWIPE) || (lineMode.FB.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;

		case LineEnum.FE:
			if ((lineMode.FB.GestureType == GestureEnum.SWIPE) || (lineMode.FC.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;

		case LineEnum.FF:
			if ((lineMode.FC.GestureType == GestureEnum.SWIPE) || (lineMode.SA.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;
			
		case LineEnum.SA:
			actionState = lineMode.SA.GestureType;
			break;
			
		case LineEnum.SB:
			actionState = lineMode.SB.GestureType;
			break;

		case LineEnum.SC:
			actionState = lineMode.SC.GestureType;
			break;

		case LineEnum.SD:
			if ((lineMode.SA.GestureType == GestureEnum.SWIPE) || (lineMode.SB.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;

		case LineEnum.SE:
			if ((lineMode.SB.GestureType == GestureEnum.SWIPE) || (lineMode.SC.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;

		case LineEnum.SF:
			if ((lineMode.SC.GestureType == GestureEnum.SWIPE) || (lineMode.TA.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;
			
		case LineEnum.TA:
			actionState = lineMode.TA.GestureType;
			break;
			
		case LineEnum.TB:
			actionState = lineMode.TB.GestureType;
			break;
			
		case LineEnum.TC:
			actionState = lineMode.TC.GestureType;
			break;

		case LineEnum.TD:
			if ((lineMode.TA.GestureType == GestureEnum.SWIPE) || (lineMode.TB.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;

		case LineEnum.TE:
			if ((lineMode.TB.GestureType == GestureEnum.SWIPE) || (lineMode.TC.GestureType == GestureEnum.SWIPE))
			{
				actionState = GestureEnum.SWIPE;
			}
			else
			{
				actionState = GestureEnum.NONE;
			}
			break;

		default:
			actionState = GestureEnum.NONE;
			break;
		}
		
		return actionState;
	}

	// 行のフェード時間を更新する
	private void UpdateLineModeFadeTime()
	{
		// ビート数の変化量を取得する
		float beatCountDifference = musicManager.BeatCountFromStart - musicManager.PreviousBeatCountFromStart;
		
		// Only swiping lines decay, by the beats elapsed since the last frame; a PUT mark never
		// lapses here. With FadeTime 0.5 and 0.2 beats per frame, the values run 0.3, 0.1, then
		// -0.1, so the line becomes NONE on the third frame.
		if (lineMode.FA.GestureType == GestureEnum.SWIPE)
		{
			lineMode.FA.FadeTime -= beatCountDifference;
			if (lineMode.FA.FadeTime < 0.0f)
			{
				lineMode.FA.FadeTime = 0.0f;
				lineMode.FA.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.FB.GestureType == GestureEnum.SWIPE)
		{
			lineMode.FB.FadeTime -= beatCountDifference;
			if (lineMode.FB.FadeTime < 0.0f)
			{
				lineMode.FB.FadeTime = 0.0f;
				lineMode.FB.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.FC.GestureType == GestureEnum.SWIPE)
		{
			lineMode.FC.FadeTime -= beatCountDifference;
			if (lineMode.FC.FadeTime < 0.0f)
			{
				lineMode.FC.FadeTime = 0.0f;
				lineMode.FC.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.SA.GestureType == GestureEnum.SWIPE)
		{
			lineMode.SA.FadeTime -= beatCountDifference;
			if (lineMode.SA.FadeTime < 0.0f)
			{
				lineMode.SA.FadeTime = 0.0f;
				lineMode.SA.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.SB.GestureType == GestureEnum.SWIPE)
		{
			lineMode.SB.FadeTime -= beatCountDifference;
			if (lineMode.SB.FadeTime < 0.0f)
			{
				lineMode.SB.FadeTime = 0.0f;
				lineMode.SB.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.SC.GestureType == GestureEnum.SWIPE)
		{
			lineMode.SC.FadeTime -= beatCountDifference;
			if (lineMode.SC.FadeTime < 0.0f)
			{
				lineMode.SC.FadeTime = 0.0f;
				lineMode.SC.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.TA.GestureType == GestureEnum.SWIPE)
		{
			lineMode.TA.FadeTime -= beatCountDifference;
			if (lineMode.TA.FadeTime < 0.0f)
			{
				lineMode.TA.FadeTime = 0.0f;
				lineMode.TA.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.TB.GestureType == GestureEnum.SWIPE)
		{
			lineMode.TB.FadeTime -= beatCountDifference;
			if (lineMode.TB.FadeTime < 0.0f)
			{
				lineMode.TB.FadeTime = 0.0f;
				lineMode.TB.GestureType = GestureEnum.NONE;
			}
		}
		if (lineMode.TC.GestureType == GestureEnum.SWIPE)
		{
			lineMode.TC.FadeTime -= beatCountDifference;
			if (lineMode.TC.FadeTime < 0.0f)
			{
				lineMode.TC.FadeTime = 0.0f;
				lineMode.TC.GestureType = GestureEnum.NONE;
			}
		}
	}
	
	// 行にスワイプ実行状態を設定する
	private void SetLineModeActualResult(LineEnum actionType, float actualResult)
	{
		// Values for lines outside FA to TC are ignored. Because GetLineModeActualResult returns 0
		// for those lines, a swipe chain targeting them reads 0 at SWIPE_END.
		switch (actionType)
		{
		case LineEnum.FA:
			lineMode.FA.ActualResult = actualResult;
			break;
			
		case LineEnum.FB:
			lineMode.FB.ActualResult = actualResult;
			break;
			
		case LineEnum.FC:
			lineMode.FC.ActualResult = actualResult;
			break;
			
		case LineEnum.SA:
			lineMode.SA.ActualResult = actualResult;
			break;
			
		case LineEnum.SB:
			lineMode.SB.ActualResult = actualResult;
			break;
			
		case LineEnum.SC:
			lineMode.SC.ActualResult = actualResult;
			break;
			
		case LineEnum.TA:
			lineMode.TA.ActualResult = actualResult;
			break;
			
		case LineEnum.TB:
			lineMode.TB.ActualResult = actualResult;
			break;
			
		case LineEnum.TC:
			lineMode.TC.ActualResult = actualResult;
			break;
			
		default:
			break;
		}
	}
	
	// 行のスワイプ実行状態を取得する
	private float GetLineModeActualResult(LineEnum actionType)
	{
		// Lines outside FA to TC read 0, which SWIPE_END grades as MISS.
		float actionState;
		
		switch (actionType)
		{
		case LineEnum.FA:
			actionState = lineMode.FA.ActualResult;
			break;
			
		case LineEnum.FB:
			actionState = lineMode.FB.ActualResult;
			break;
			
		case LineEnum.FC:
			actionState = lineMode.FC.ActualResult;
			break;
			
		case LineEnum.SA:
			actionState = lineMode.SA.ActualResult;
			break;
			
		case LineEnum.SB:
			actionState = lineMode.SB.ActualResult;
			break;
			
		case LineEnum.SC:
			actionState = lineMode.SC.ActualResult;
			break;

		case LineEnum.TA:
			actionState = lineMode.TA.ActualResult;
			break;

		case LineEnum.TB:
			actionState = lineMode.TB.ActualResult;
			break;

		case LineEnum.TC:
			actionState = lineMode.TC.ActualResult;
			break;
			
		default:
			actionState = 0.0f;
			break;
		}
		
		return actionState;
	}
	
	// スコア判定を行う
	private JudgmentEnum Judge(float timingError)
	{
		// 時間誤差の絶対値を取得する
		timingError = Mathf.Abs(timingError);
		
		// 時間誤差がエレガント以内の時間誤差だった場合
		if (timingError <= StageData.TimingErrorToleranceElegant)
		{
			// エレガントを返却する
			return JudgmentEnum.ELEGANT;
		}
		// 時間誤差がグッド以内の時間誤差だった場合
		else if (timingError <= StageData.TimingErrorToleranceGood)
		{
			// グッドを返却する
			return JudgmentEnum.GOOD;
		}
		// 時間誤差がバッド以内の時間誤差だった場合
		else if (timingError <= StageData.TimingErrorToleranceBad)
		{
			// バッドを返却する
			return JudgmentEnum.BAD;
		}
		// 時間誤差がミス以上の時間誤差だった場合
		else
		{
			// ミスを返却する
			return JudgmentEnum.MISS;
		}
	}

	// スコア判定のバリアを適用する
	private JudgmentEnum CheckBarrier(JudgmentEnum judgment)
	{
		// BarrierType 1 lifts GOOD to ELEGANT, and BarrierType 2 lifts both GOOD and BAD. Any
		// other value changes nothing, and MISS is never lifted.
		if (StageData.BarrierType == 1)
		{
			if (judgment == JudgmentEnum.GOOD)
			{
				judgment = JudgmentEnum.ELEGANT;
			}
		}
		else if (StageData.BarrierType == 2)
		{
			if (judgment == JudgmentEnum.GOOD || judgment == JudgmentEnum.BAD)
			{
				judgment = JudgmentEnum.ELEGANT;
			}
		}
		
		return judgment;
	}
	
	// 楽曲アクション情報に対するプレイヤーアクション情報が許容時間内であるかを確認する
	private bool CheckTolerance(float beatTiming)
	{
		// Returns true while fewer than TimingErrorToleranceBad beats have passed since
		// beatTiming, including any time before it. For example, with tolerance 0.5 a note at beat
		// 32 stays pending until BeatCountFromStart reaches 32.5.
		if (StageData.TimingErrorToleranceBad > (musicManager.BeatCountFromStart - beatTiming))
		{
			return true;
		}
		
		return false;
	}
}
