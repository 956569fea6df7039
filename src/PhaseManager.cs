/*
 * Runs one rhythm-stage play as a phase machine keyed by strings: SetPhase does the entry work for
 * a phase and only then records it, while Update polls the current phase each frame and moves on
 * when a condition holds. Most transitions wait on flags that other code raises. Dialog buttons,
 * the latency callback and the opening title raise nextPhaseOKFlag or nextPhaseCancelFlag, and the
 * coroutines that set the music, the three key images and the background raise the five load
 * flags. The run goes Opening, Startup, Standby, PlayStart and Play, then branches to pause, the
 * HP-empty continue and purchase dialogs, retire, or clear. It ends by deleting the saved
 * music-start response and either loading another scene or sending a tutorial-finish request.
 * Time.timeScale is set to zero while paused or out of HP, and set back to one before play
 * resumes, before leaving the stage and in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using api.response.data;
using com.solvedex.harvest;

/// <summary>
/// フェーズ管理クラス
/// </summary>
public class PhaseManager : MonoBehaviour
{
    /// <summary>
    /// アセット種別 カード
    /// </summary>
    private const int STAGE_ASSET_CARD_ID = 5;

    /// <summary>
    /// アセット種別 背景
    /// </summary>
    private const int STAGE_ASSET_BG_ID = 7;

    /// <summary>
    /// ポーズダイアログのプレファブ
    /// </summary>
    public GameObject PauseDialogPrefab;

    /// <summary>
    /// 現在のフェーズ
    /// </summary>
    private string currentPhase = "Startup";

    /// <summary>
    /// 楽曲管理クラス
    /// </summary>
    private MusicManager musicManager;

    /// <summary>
    /// SE管理クラス
    /// </summary>
    private SEManagerConnecter seManagerConnecter;

    /// <summary>
    /// シーカー管理クラス
    /// </summary>
    private SeekerManager seekerManager;

    /// <summary>
    /// プレイ中GUI管理クラス
    /// </summary>
    private PlayingGUIManager playingGUIManager;

    /// <summary>
    /// スキル管理クラス
    /// </summary>
    private SkillManager skillManager;

    /// <summary>
    /// オープニングタイトルコントローラクラス
    /// </summary>
    private OpeningTitleController openingTitleController;

    /// <summary>
    /// 暗転コントローラクラス
    /// </summary>
    private BlackCurtainController blackCurtainController;

    /// <summary>
    /// コンボ数コントローラクラス
    /// </summary>
    private ComboNumberController comboNumberController;

    /// <summary>
    /// リザルトアニメーションコントローラクラス
    /// </summary>
    private ResultAnimationController resultAnimationController;

    /// <summary>
    /// スタートテキスト
    /// </summary>
    private Text tapHereText;

    /// <summary>
    /// 推定レイテンCY値
    /// </summary>
    private float estimatedLatency = 0.0f;

    /// <summary>
    /// 音声音量
    /// </summary>
    private float voiceVolume = 0.0f;

    /// <summary>
    ///楽曲リクエスト開始Response
    /// </summary>
    private MusicStart musicStart;

    /// <summary>
    /// 楽曲セットフラグ
    /// </summary>
    private bool musicSetFlag = false;

    /// <summary>
    /// 鍵 1番目画像セットフラグ
    /// </summary>
    private bool fKeyImageSetFlag = false;

    /// <summary>
    /// 鍵 2番目画像セットフラグ
    /// </summary>
    private bool sKeyImageSetFlag = false;

    /// <summary>
    /// 鍵 3番目画像セットフラグ
    /// </summary>
    private bool tKeyImageSetFlag = false;

    /// <summary>
    /// 背景画像セットフラグ
    /// </summary>
    private bool backgroundSetFlag = false;

    /// <summary>
    /// 次フェーズへ進んでOKフラグ
    /// </summary>
    private bool nextPhaseOKFlag = false;

    /// <summary>
    /// 次フェーズへ進んでキャンセルフラグ
    /// </summary>
    private bool nextPhaseCancelFlag = false;

    /// <summary>
    /// Start（）メソッド
    /// </summary>
    private void Start()
    {
        // 各マネージャコンポーネント取得
        musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
        // Each manager is looked up by its scene object name, so renaming one of these objects
        // makes GameObject.Find return null and the chained GetComponent call throw.
        seManagerConnecter = GameObject.Find("Connecter").GetComponent <SEManagerConnecter>();
        seekerManager = GameObject.Find("SeekerManager").GetComponent<SeekerManager>();
        playingGUIManager = GameObject.Find("PlayingGUIManager").GetComponent<PlayingGUIManager>();
        skillManager = GameObject.Find("SkillManager").GetComponent<SkillManager>();
        openingTitleController = GameObject.Find("OpeningTitle").GetComponent<OpeningTitleController>();
        blackCurtainController = GameObject.Find("BlackCurtain").GetComponent<BlackCurtainController>();
        comboNumberController = GameObject.Find("ComboNumberBase").GetComponent<ComboNumberController>();
        // ResultAnimationController is created with new rather than found in the scene; the Retire
        // and GameClear entries call ShowResultAnimation on it.
        resultAnimationController = new ResultAnimationController();
        
        // フェーズ設定
        SetPhase("Opening");
        // The Opening entry above runs before this lookup but never touches tapHereText; every use
        // of the field happens in phases reached after Start returns.
        tapHereText = GameObject.Find("TapHereText").GetComponent<Text>();
    }

    /// <summary>
    /// Update()メソッド
    /// </summary>
    private void Update()
    {
        // StageContinue関連
        StageContinueParams stageContinueParams;

        // フェーズ判定
        switch (currentPhase)
        {
            // プレイ
            case "Play":
                
                // ゲームクリアフラグONなら
                if(musicManager.IsFinished())
                {
                    // Music completion is tested before the pause and HP flags, so a frame in
                    // which the song has ended always goes to GameClear even if either flag is
                    // also set.
                    StageData.GameClearFlag = true;
                    SetPhase("GameClear");
                }
                // ゲームポーズフラグONなら
                else if (StageData.GamePauseFlag)
                {
                    // Time is frozen and the music paused before entering Pause; the Pause branch
                    // below restores both once GamePauseFlag is cleared.
                    Time.timeScale = 0.0f;
                    seManagerConnecter.ManageSE(SEManageID.PAUSE);
                    musicManager.PauseMusic();
                    SetPhase("Pause");
                }
                // HP無しフラグONなら
                else if (StageData.HPEmptyFlag)
                {
                    // Same freeze as for pause, but the HPEmpty entry shows the continue dialog;
                    // on a successful continue it is ContinueCallback that undoes the freeze.
                    Time.timeScale = 0.0f;
                    seManagerConnecter.ManageSE(SEManageID.PAUSE);
                    musicManager.PauseMusic();
                    SetPhase("HPEmpty");
                }
                
                break;

            // プレイスタート
            case "PlayStart":
                
                // PlayStart lasts a single frame: its entry starts the seeker and the music, and
                // the next Update moves to Play.
                SetPhase("Play");
                
                break;
                
            // 待機中
            case "Standby":
                
                // The flag comes either from OKonDialog (the tutorial stage-page dialog) or from
                // SetNextPhaseOK (handed to the opening title's Remove), depending on which path
                // the Standby entry took.
                if(nextPhaseOKFlag)
                {
                    // The same flag field is shared by every phase, so it is cleared before moving
                    // on; a stale true would let the next phase that reads it skip its dialog.
                    nextPhaseOKFlag = false;
                    SetPhase("PlayStart");
                }
                
                break;
                
            // 起動中
            case "Startup":
                
                // Startup waits until all five load flags are true; they are raised by coroutines
                // and asset callbacks started in the Startup entry, so the order in which they
                // finish does not matter.
                if (musicSetFlag && fKeyImageSetFlag && sKeyImageSetFlag && tKeyImageSetFlag && backgroundSetFlag)
                {
                    SetPhase("Standby");
                }
                
                break;

            // オープニング
            case "Opening":
                
                // Here the flag comes from EstimateSoundLatencyCallback, so Startup is entered
                // only after estimatedLatency holds the value the Startup entry adds to every beat
                // timing.
                if(nextPhaseOKFlag)
                {
                    nextPhaseOKFlag = false;
                    SetPhase("Startup");
                }
                
                break;
                
            // ゲームクリアヒントダイアログ
            case "ClearHintDialog":

                if(nextPhaseOKFlag)
                {
                    // When isTutorialFinished returns false, the result scene is skipped and
                    // ReturnOnTutorial runs instead.
                    if(GameManager.Instance.isTutorialFinished())
                    {
                        SetPhase("GoToStageResult");
                    }
                    else
                    {
                        SetPhase("ReturnOnTutorial");
                    }
                }
                break;

            // ゲームクリア
            case "GameClear":
                // GameClear waits for a left click or tap anywhere; its entry has already written
                // the Tap Here! prompt.
                if (Input.GetMouseButtonDown(0))
                {
                    SetPhase("ClearHintDialog");
                }

                break;

            // 失敗ヒントダイアログ
            case "FailureHintDialog":
                
                if(nextPhaseOKFlag)
                {
                    if(GameManager.Instance.isTutorialFinished())
                    {
                        SetPhase("ReturnToStageSelect");
                    }
                    else
                    {
                        SetPhase("ReturnOnTutorial");
                    }
                } 
                
                break;

            // リタイア
            case "Retire":

                // The prompt is written only while the text is empty, so after the first frame in
                // Retire the assignment does not repeat.
                if (tapHereText.text.Length == 0)
                {
                    tapHereText.text = "Tap Here!";
                }

                if (Input.GetMouseButtonDown(0))
                {
                    // A tap during Retire opens a random failure hint; that dialog's OK then
                    // leaves the stage through FailureHintDialog.
                    SetPhase("FailureHintDialog");
                }
                
                break;
                
            // リタイア確認
            case "RetireConfirm":
                
                // RetireConfirm is reached from Pause (with GameEndFlag set) or by cancelling
                // HPEmpty; OK retires, and cancel returns to whichever phase opened it.
                if(nextPhaseOKFlag)
                {
                    nextPhaseOKFlag = false;
                    
                    if(GameManager.Instance.isTutorialFinished())
                    {
                        // ステージコンティニュRPC
                        stageContinueParams = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageContinueParams>();
                        // Retiring reuses the stage-continue request with continue_type 2, whereas
                        // the HPEmpty continue sends 1. Until RetireCallback or RetireError runs,
                        // the phase stays RetireConfirm with both flags false, so Update waits.
                        stageContinueParams.continue_type = 2;
                        stageContinueParams.play_id = musicStart.play_id;
                        stageContinueParams.callback = new StageContinueReceive.Callback(RetireCallback);
                        stageContinueParams.errorCallback = new StageContinueReceive.Callback(RetireError);
                        StageContinueAPIController apiController = new StageContinueAPIController();
                        apiController.Send();

                    }
                    else
                    {
                        // Tutorial play retires locally without a server request; the time scale is
                        // restored first, as RetireCallback does.
                        Time.timeScale = 1.0f;
                        SetPhase("Retire");
                    }
                } 
                else if (nextPhaseCancelFlag)
                {
                    nextPhaseCancelFlag = false;
                    
                    // GameEndFlag tells the two origins apart. If it is set, the confirm came from
                    // Pause, so the flag is cleared and the pause dialog is built again; otherwise
                    // it came from HPEmpty and that dialog reopens.
                    if (StageData.GameEndFlag)
                    {
                        StageData.GameEndFlag = false;
                        SetPhase("Pause");
                    }
                    else 
                    {
                        SetPhase("HPEmpty");
                    }
                }

                break;

            // 購入
            case "Purchase":

                // Purchase OK goes back to HPEmpty, whose entry reads the point total again for
                // its message; cancel returns to PointShortage.
                if (nextPhaseOKFlag)
                {
                    nextPhaseOKFlag = false;
                    SetPhase("HPEmpty");
                }
                else if(nextPhaseCancelFlag)
                {
                    nextPhaseCancelFlag = false;
                    SetPhase("PointShortage");
                }
                
                break;


            // ポイント不足
            case "PointShortage":

                // OK opens the purchase list and cancel returns to the HP-empty dialog, so the
                // player can move between these three dialogs until continuing or retiring.
                if (nextPhaseOKFlag)
                {
                    nextPhaseOKFlag = false;
                    SetPhase("Purchase");
                }
                else if (nextPhaseCancelFlag)
                {
                    nextPhaseCancelFlag = false;
                    SetPhase("HPEmpty");
                }
                
                break;

            // HP無し
            case "HPEmpty":

                if (nextPhaseOKFlag)
                {
                    nextPhaseOKFlag = false;

                    // 所持金があったら
                    int stoneNum = GameManager.Instance.userData.user.GetAllPoint();
                    // Continuing needs the owned points to be at least continue_point: for
                    // example, 3 owned against a cost of 3 passes and 2 does not. The points are
                    // deducted only in ContinueCallback, after the request succeeds.
                    if (stoneNum >= musicStart.continue_point)
                    {
                        // ステージコンティニュRPC
                        stageContinueParams = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageContinueParams>();
                        // While the request is pending the phase stays HPEmpty with both flags
                        // cleared. ContinueCallback then moves to Play, and ContinueError
                        // re-enters HPEmpty, which reopens its dialog.
                        stageContinueParams.continue_type = 1;
                        stageContinueParams.play_id = musicStart.play_id;
                        stageContinueParams.callback = new StageContinueReceive.Callback(ContinueCallback);
                        stageContinueParams.errorCallback = new StageContinueReceive.Callback(ContinueError);
                        StageContinueAPIController apiController = new StageContinueAPIController();
                        apiController.Send();
                    }
                    else
                    {
                        // 購入しますか？
                        SetPhase("PointShortage");
                    }
                }
                else if (nextPhaseCancelFlag)
                {
                    nextPhaseCancelFlag = false;
                    
                    // リタイア確認
                    SetPhase("RetireConfirm");
                }
                break;
                
            // ポーズ
            case "Pause":
    
                // A DebugSeekCount of zero or more restarts through PlayStart, whose entry seeks
                // to that count and sets it back to -1, so this branch fires once per request.
                if(StageData.DebugSeekCount >= 0)
                {
                    Time.timeScale = 1.0f;
                    SetPhase("PlayStart");
                }
                else if(StageData.GameEndFlag)
                {
                    // GameEndFlag is checked before GamePauseFlag, so ending from the pause dialog
                    // goes to RetireConfirm while time is still frozen.
                    SetPhase("RetireConfirm");
                }
                else if(!StageData.GamePauseFlag)
                {
                    // Resuming restores time, plays the unpause sound and unpauses the music, then
                    // enters Play directly rather than PlayStart, whose entry would restart the
                    // song from the beginning.
                    Time.timeScale = 1.0f;
                    seManagerConnecter.ManageSE(SEManageID.UN_PAUSE);
                    musicManager.UnPauseMusic();
                    SetPhase("Play");
                }
                
                break;
                
            // The stage-leaving phases (ReturnToStageSelect, GoToStageResult, ReturnOnTutorial)
            // and Play's entry-only work have no per-frame check here beyond what is above, and
            // unlisted names land in this case.
            default:
                
                break;
        }
    }
    
    /// <summary>
    /// SetPhase（）メソッド
    /// </summary>
    /// <param name="nextPhase">次フェーズ</param>
    private void SetPhase(string nextPhase)
    {   
        // 各初期化
        switch (nextPhase)
        {
            // オープニング
            case "Opening":
                
                // CriWare.prefabをインスタンシエート
                GameObject criWarePrefab = (GameObject)Resources.Load("Prefabs/Rhythm/CriWare");
                // The instance is renamed to drop the (Clone) suffix Unity appends, because the
                // lookup below uses the absolute path /CriWare/Adx2Util.
                GameObject instanceCriWare = Instantiate(criWarePrefab);
                instanceCriWare.name = "CriWare";

                seManagerConnecter.Init();

                // 音声レイテンCY推定
                Adx2Util adx2Util = GameObject.Find("/CriWare/Adx2Util").GetComponent<Adx2Util>();
                // Latency estimation is asynchronous: its callback stores the result and raises
                // nextPhaseOKFlag, and only that lets Update leave Opening.
                adx2Util.EstimateSoundLatency(EstimateSoundLatencyCallback);

                break;

            // 起動中
            case "Startup":

                // オプションメニューDataロード
                OptionMenuData optionMenuData = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<OptionMenuData>(SaveKey.Id.OptionMenuData.ToString());
                        
                // 音楽音量
                musicManager.AudioVolume = optionMenuData.bgmVolume;

                // SE音量
                seManagerConnecter.Volume = optionMenuData.seVolume;
                
                // 音声音量
                voiceVolume = optionMenuData.voiceVolume;

                // ステージ演出フラグ
                StageData.StageEffectEnabled = optionMenuData.stageEffectEnabled;

                // 楽曲リクエスト開始Responseロード
                musicStart = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<MusicStart>(SaveKey.Id.MusicStart.ToString());

                // チュートリアル判定
                if(GameManager.Instance.isTutorialFinished())
                {
                    // 楽曲セット
                    StartCoroutine(LoadMusic(musicStart.music_data.music_data.url));
                }
                else
                {
                    // チュートリアル曲セット
                    StartCoroutine(LoadTutorialMusic(musicStart.music_data.music_data.url));
                }

                // 鍵画像セット
                for(int i = 0; i < musicStart.character_organization.Count; i++)
                {
                    // One image coroutine starts per organised character, with the list index as
                    // the key position. Indices 0 and 1 go to the first and second keys, and any
                    // index of 2 or more goes to the third.
                    StartCoroutine(LoadCardImage(musicStart.character_organization[i].card_id, i));
                }
                
                // 背景画像セット
                StartCoroutine(LoadBackgroundImage(musicStart.music_data.stage_data.music_id));

                SongInfo songInfo = new SongInfo();
                // Beats per second is BPM divided by 60; for example, 120 BPM gives 2.0.
                songInfo.beatPerSecond = musicStart.music_data.music_data.beat_per_minute / 60f;
                
                // 1exeの遅延値計算
                float estimatedLatencyValue = songInfo.beatPerSecond * estimatedLatency / 1000.0f;

                // 多い(+)と「キー」の位置は右にずれる(到達が遅くなる)
                // 少ない(-)と「キー」の位置は左にずれる(到達が早くなる)
                float correctionValue = songInfo.beatPerSecond * ((optionMenuData.correctionValue) - 0.5f);
                
                songInfo.beatPerBar = musicStart.music_data.music_data.beat_per_bar;
                
                // OnBeatActionInfoシーケンス生成
                var sequence = new List<OnBeatActionInfo>();
                // Notes are converted in the order music_score holds them; nothing here sorts the
                // sequence.
                musicStart.music_score.ForEach(musicScore => 
                {
                    OnBeatActionInfo onBeatActionInfo = new OnBeatActionInfo();
                    // Each note is shifted by two beat offsets: the latency term, beatPerSecond *
                    // estimatedLatency / 1000, and the option correction, beatPerSecond *
                    // (correctionValue - 0.5). At 120 BPM with a latency of 100 and a correction
                    // of 0.75, a note at beat 16 becomes 16 + 0.2 + 0.5 = 16.7. A correction of
                    // exactly 0.5 adds nothing.
                    onBeatActionInfo.beatTiming = musicScore.beat_timing + estimatedLatencyValue + correctionValue;
                    // Line and gesture strings are converted through PlayerAction, while the two
                    // swipe counts and the group string are carried in the generic option
                    // parameters.
                    onBeatActionInfo.beatLine = PlayerAction.ConvertStringToLineEnum(musicScore.beat_line);
                    onBeatActionInfo.beatGesture = PlayerAction.ConvertStringToGestureEnum(musicScore.beat_gesture);
                    onBeatActionInfo.beatPoint = musicScore.beat_point;
                    onBeatActionInfo.optionParamFloat1 = musicScore.beat_swipe_pf_num;
                    onBeatActionInfo.optionParamFloat2 = musicScore.beat_swipe_good_num;
                    onBeatActionInfo.optionParamString1 = musicScore.beat_group;
                    sequence.Add(onBeatActionInfo);
                });
                songInfo.onBeatActionSequence = sequence;
                // The song info is assigned synchronously here; the audio clip itself arrives
                // later through SetMusic from LoadMusic or LoadTutorialMusic.
                musicManager.CurrentSongInfo = songInfo;
                // The stage's arrive_count becomes the seeker's marker enter offset.
                seekerManager.markerEnterOffset = musicStart.music_data.stage_data.arrive_count;
                
                // ストーリーデータ
                StageData.Initialize(musicStart);

                // Each user skill becomes a Skill built from three id-and-total pairs (triggering
                // condition, judgment condition, result) plus its effect time and priority, and is
                // registered with the SkillManager.
                musicStart.user_skill.ForEach(userSkill => 
                {
                    int position = userSkill.position_number;
                    SkillContent triggeringCondition = new SkillContent(userSkill.skill_triggering_condition_id, userSkill.skill_triggering_condition_num_total); 
                    SkillContent judgmentCondition = new SkillContent(userSkill.skill_judgment_condition_id, userSkill.skill_judgment_condition_num_total);
                    SkillContent result = new SkillContent(userSkill.skill_result_id, userSkill.skill_result_num_total);
                    float skillTime = userSkill.effect_time;
                    float priorityNum = userSkill.priority_num;
                    Skill skill = new Skill(position, triggeringCondition, judgmentCondition, result, skillTime, priorityNum);
                    skillManager.AddSkill(skill);
                });

                // SetInfo reads StageRank and SongTitle from StageData, which is why it comes
                // after StageData.Initialize(musicStart).
                openingTitleController.SetInfo(StageData.StageRank, StageData.SongTitle, StringUtil.ConvertNewLine(musicStart.music_data.music_data.copyright_text));
                
                break;
           
            // 待機中
            case "Standby":
                
                // Outside the tutorial, the opening title is removed with SetNextPhaseOK as its
                // callback. In the tutorial, the title is destroyed at once and the stage-page
                // dialog's OK raises the flag instead.
                if(GameManager.Instance.isTutorialFinished())
                {
                    openingTitleController.Remove(SetNextPhaseOK);
                }
                else
                {
                    // オープニングアニメーション削除
                    Destroy(openingTitleController.gameObject);

                    // ステージIDリスト作成
                    List<int> stageIDList = new List<int>();
                    // These stage IDs are passed unchanged to ShowDialogPage for the
                    // practice-stage pages.
                    stageIDList.Add(1001);
                    stageIDList.Add(1002);
                    stageIDList.Add(1003);
                    stageIDList.Add(1004);
                    stageIDList.Add(1005);

                    // ダイアログ表示
                    SystemManager.Instance.Dialog.ShowDialogPage(
                                                              stageIDList,
                                                              "ステージ練習",
                                                              OKonDialog);
                }

                // 暗転オープンアニメージョン                
                blackCurtainController.OpenCurtain();
                                                          
                break;
                
            // プレイスタート
            case "PlayStart":
                
                // 楽曲スタート
                seekerManager.BeginSequence();
                // The seeker sequence begins and the music restarts from zero on every entry,
                // including a debug restart from Pause. A pending debug seek then moves music and
                // seeker to the same count, clears the hit lists and resets DebugSeekCount to -1.
                musicManager.PlayMusicFromStart();
                if(StageData.DebugSeekCount >= 0)
                {
                    musicManager.Seek(StageData.DebugSeekCount);
                    seekerManager.Seek(StageData.DebugSeekCount);
                    playingGUIManager.ClearAllListHit();
                    StageData.DebugSeekCount = -1;
                }

                // 「STARTテキスト」削除
                if (tapHereText.text.Length != 0)
                {
                    // Emptying the prompt lets Retire and GameClear show Tap Here! again later,
                    // since both write it only when the text is empty.
                    tapHereText.text = string.Empty;
                }
                
                break;

            // プレイ
            case "Play":
                
                // 開始直後にフェーズを切り替えている(起動中 →　待機中 → プレイスタート → プレイ)のでここに処理はない
                
                break;
            
            // ポーズ
            case "Pause":
                
                // ポーズダイアログ表示
                GameObject pauseDialog = Instantiate(PauseDialogPrefab) as GameObject;
                // SetParent with worldPositionStays false keeps the prefab's local layout under
                // the Canvas; the Pause branch of Update leaves this phase by watching
                // GamePauseFlag, GameEndFlag and DebugSeekCount.
                pauseDialog.transform.SetParent(GameObject.Find("Canvas").transform, false);
                
                break;
                
            // HP無し
            case "HPEmpty":
                
                // 所持ストーン数
                int stoneNum = GameManager.Instance.userData.user.GetAllPoint();

                // ダイアログ　表示
                SystemManager.Instance.Dialog.ShowDialogYesNo("HPが0になりました……\nリュウキュウストーンを1個消費して途中から\nHP全快で再開することができます。\n再開しますか？(" + stoneNum +"個所持)",
                                                              OKonDialog,
                                                              CancelOnDialog);
                                                              
                break;
                
            // Each dialog phase wires its buttons to OKonDialog and CancelOnDialog, which close
            // the dialog and set the matching flag for Update to act on.
            case "PointShortage":
                
                // ダイアログ　表示
                SystemManager.Instance.Dialog.ShowDialogYesNo("リュウキュウストーンが不足しています。\n購入しますか？", 
                                                              OKonDialog,
                                                              CancelOnDialog);
                                                              
                break;
                
            // The purchase list reports back only through the same two handlers, so Update sees
            // its outcome as a plain OK or cancel.
            case "Purchase":

                // ダイアログ　表示
                SystemManager.Instance.Dialog.ShowDialogPurchaseList(
                                                              OKonDialog,
                                                              CancelOnDialog);
                                                              
                break;
                
            // リタイア確認
            case "RetireConfirm":
                
                // チュートリアル判定
                string retireConfirmMessage;                
                // Only the confirmation text depends on the tutorial state; OK and cancel are
                // handled by the same RetireConfirm branch in Update.
                if(GameManager.Instance.isTutorialFinished())
                {
                    retireConfirmMessage = "諦めると、\nこのステージでの報酬は\n獲得できません。\n本当によろしいですか？";
                }
                else
                {
                    retireConfirmMessage = "練習ステージを終了しますか？";
                }                
                
                // ダイアログ　表示
                SystemManager.Instance.Dialog.ShowDialogYesNo(retireConfirmMessage, 
                                                              OKonDialog,
                                                              CancelOnDialog);
                                                              
                break;

            // リタイア
            case "Retire":
                
                // Retire shows the losing result: the combo display is hidden, the voice for
                // pattern 0 is loaded, and the result animation runs with pattern 0 under
                // ImageHierarchy.
                comboNumberController.DisappearanceAnimation();

                // Loseボイスロード
                StartCoroutine(LoadVoice(0));

                // Loseアニメーション
                resultAnimationController.ShowResultAnimation(GameObject.Find("ImageHierarchy"), 0);
                
                break;

            // 失敗ヒントダイアログ
            case "FailureHintDialog":
                
                // ヒント文文字列配列
                string [] failureHints = 
                { 
                    "★ヒント★\n\n～クリア出来ない時は？～\n\nHPの高いカードを\nキャラクターにセットしてみましょう！\nリーダースキルで\nHPが増えるカードもあります。",
                    "★ヒント★\n\n～クリア出来ない時は～\n\nセットしている\nカードのスキルを見てみましょう。\n" +
                    "カードの中にはHPを回復してくれる\nスキルを持つ物もあります。",
                    "★ヒント★\n\n～クリア出来ない時は～\n\nセットしている\nカードのスキルを見てみましょう。\n" +
                    "カードの中にはmissでも\nHPが減らないスキルを持つ物があります。"
                };
                
                // ランダムで決定
                int failureRandomValue = UnityEngine.Random.Range(0, 3);
                
                // ダイアログ　表示
                SystemManager.Instance.Dialog.ShowDialogOkLarge(failureHints[failureRandomValue], OKonDialog);

                break;
                
            // ステージ選択へ移行
            case "ReturnToStageSelect":
                
                // 楽曲リクエスト開始Response削除
                SingletonMonoBehaviour<PersistentDataManager>.Instance.Delete(SaveKey.Id.MusicStart.ToString());
                
                // 動的アセット削除
                StageData.ResetStageData();

                // 時間経過再開
                if (Time.timeScale != 1)
                {
                    // Time is reset only if it is not already 1, covering arrival from a frozen
                    // phase. The scene load then receives the main-bar and stage-list requests as
                    // actions.
                    Time.timeScale = 1;
                }

                // ステージ選択画面へ
                MainBarApiController mainBarApiController = new MainBarApiController();
                MusicStageListController musicStageListController = new MusicStageListController();
                SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.ChooseStageScene, 
                                                                   new List<System.Action>{mainBarApiController.Send, musicStageListController.Send});
                
                break;
                
            // ゲームクリア
            case "GameClear":
                
                // Winアニメーション
                comboNumberController.DisappearanceAnimation();
                
                // シングルボタン || Full Combo
                uint pattern;
                // A full combo means MaxCombo at or above TotalNote, which gives pattern 2;
                // anything less gives 1. The same pattern chooses both the voice and the result
                // animation.
                if(StageData.MaxCombo >= StageData.TotalNote)
                {
                    pattern = 2;
                }
                else
                {
                    pattern = 1;
                }
                // Winボイスロード
                StartCoroutine(LoadVoice(pattern));

                resultAnimationController.ShowResultAnimation(GameObject.Find("ImageHierarchy"), pattern);

                // The prompt is written on entry, and Update's GameClear branch waits for the tap.
                if (tapHereText.text.Length == 0){
                    tapHereText.text = "Tap Here!";
                }
                
                break;
            
            // ゲームクリアヒントダイアログ
            case "ClearHintDialog":
                
                // ヒント文文字列配列
                string [] clearHints = 
                { 
                    "★ヒント★\n\n～スコアを伸ばすには～\n\n同じライダーのカードを入手すると\n"+
                    "通常の強化とは別にスコアパワーが\n上昇します。上昇回数はカード名の隣に\n「＋」で表示されます。",
                    "★ヒント★\n\n～スコアを伸ばすには～\n\nスコアパワーの高いカードを\n身につけてみましょう。\n"+
                    "カードを強化するとスコアパワーが上がります。",
                    "★ヒント★\n\n～スコアを伸ばすには～\n\nカードのスコアパワーをチェックしてみましょう。\n"+
                    "スコアを伸ばすことでイベントを\n有利に進められたりします。",
                    "★ヒント★\n\n～スコアを伸ばすには～\n\nカードの中にはスコアをUPさせてくれる\nスキルを持つ物があります。"
                };
                
                // ランダムで決定
                int clearRandomValue = UnityEngine.Random.Range(0, 4);
                
                // ダイアログ　表示
                SystemManager.Instance.Dialog.ShowDialogOkLarge(clearHints[clearRandomValue], OKonDialog);

                break;
                
            // リザルトシーンへ移行
            case "GoToStageResult":

                // ステージリザルトデータ
                ResultData resultData = new ResultData();
                // ResultData is filled from StageData and saved under the StageResult key before
                // ResetStageData is called further down, so the values it reads are those of this
                // play.
                resultData.musicID = StageData.MusicID;
                resultData.stageID = StageData.StageID;
                resultData.stageName = StageData.SongTitle;
                resultData.stageRank = StageData.StageRank;
                resultData.degreeOfDifficulty = StageData.GetDegreeOfDifficulty();
                resultData.elegantCount = StageData.ElegantCount;
                resultData.goodCount = StageData.GoodCount;
                resultData.badCount = StageData.BadCount;
                resultData.missCount = StageData.MissCount;
                resultData.maxCombo = StageData.MaxCombo;
                // fullComboFlag is 1 only when MaxCombo equals TotalNote, otherwise 0.
                resultData.fullComboFlag = (StageData.MaxCombo == StageData.TotalNote ? 1 : 0);
                resultData.partyScore = StageData.PartyScore;
                resultData.playID = musicStart.play_id;
                resultData.character_id = musicStart.character_closeness.character_id;
                SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<ResultData>(resultData, SaveKey.Id.StageResult.ToString());
                
                // 楽曲リクエスト開始Response削除
                SingletonMonoBehaviour<PersistentDataManager>.Instance.Delete(SaveKey.Id.MusicStart.ToString());
                
                // 動的アセット削除
                StageData.ResetStageData();

                // 時間経過再開
                if (Time.timeScale != 1)
                {
                    Time.timeScale = 1;
                }

                // ステージリザルト画面へ
                StageResultController stageResultController = new StageResultController();
                // The StageResultController request is handed to the scene load as its action.
                SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.StageResultScene,
                                                                   stageResultController.Send);

                break;
           
            // チュートリアルステージで遷移
            case "ReturnOnTutorial":
            // 楽曲リクエスト開始Response削除
                SingletonMonoBehaviour<PersistentDataManager>.Instance.Delete(SaveKey.Id.MusicStart.ToString());
                
                // 動的アセット削除
                StageData.ResetStageData();

                // 時間経過再開
                if (Time.timeScale != 1)
                {
                    Time.timeScale = 1;
                }

                // チュートリアルステージ完了RPC
                TutorialStageFinishApiController tutorialStageFinishApiController = new TutorialStageFinishApiController();
                // This phase starts no scene load here; its only outgoing step is the
                // tutorial-stage-finish request.
                tutorialStageFinishApiController.Send();
                break;
                
            // An unlisted name runs no entry work but is still stored as the current phase, after
            // which Update's default case ignores it.
            default:
                
                break;
        }
        
        // フェーズ変更
        currentPhase = nextPhase;
    }
    
    /// <summary>
    /// 音声レイテンCY推定完了コールバック
    /// </summary>
    private void EstimateSoundLatencyCallback(float latency)
    {
        // The latency is stored before the flag is raised, so the Startup entry that Update
        // reaches next uses it.
        estimatedLatency = latency;
        
        nextPhaseOKFlag = true;
    }
    
    /// <summary>
    /// 次フェーズへ進んでOKフラグON
    /// </summary>
    private void SetNextPhaseOK()
    {
        // This is passed to openingTitleController.Remove; it only raises the flag and leaves the
        // transition to Update.
        nextPhaseOKFlag = true;
    }

    /// <summary>
    /// OKダイアログ時処理
    /// </summary>
    private void OKonDialog()
    {
        // ダイアログを閉じる
        SystemManager.Instance.Dialog.Close();
        
        // The flag is read on the next Update, so the phase change, and any dialog the next entry
        // opens, happens after this close.
        nextPhaseOKFlag = true;
    }
    
    /// <summary>
    /// キャンセルダイアログ時処理
    /// </summary>
    private void CancelOnDialog()
    {
        // ダイアログを閉じる
        SystemManager.Instance.Dialog.Close();
        
        // Cancel works the same way as OK; only the RetireConfirm, Purchase, PointShortage and
        // HPEmpty branches read this flag.
        nextPhaseCancelFlag = true;
    }
    
    /// <summary>
    /// ステージコンティニューRPCコールバック
    /// </summary>
    private void ContinueCallback()
    {
        // ストーン消費
        GameManager.Instance.userData.user.MinusAllPoint(musicStart.continue_point);
        
        // HP全回復
        StageData.AddHP(StageData.MaxHP);
        // HP無し解除
        StageData.HPEmptyFlag = false;

        // 時間進行開始
        Time.timeScale = 1.0f;
                    
        // This resumes the way the Pause branch does: the unpause sound plays, the music is
        // unpaused and Play is entered directly, so the song continues from where it stopped.
        seManagerConnecter.ManageSE(SEManageID.UN_PAUSE);
        musicManager.UnPauseMusic();
   
        // プレイへフェーズ移行
        SetPhase("Play");        
    }
    
    /// <summary>
    /// ステージコンティニューRPC失敗
    /// </summary>
    private void ContinueError()
    {
        // HP無しへ移行
        SetPhase("HPEmpty");        
    }
    
    /// <summary>
    /// リタイアRPCコールバック
    /// </summary>
    private void RetireCallback()
    {
        // 時間進行開始
        Time.timeScale = 1.0f;

        // Time is restored before entering Retire, whose entry runs the losing animation and
        // voice.
        SetPhase("Retire");
    }
    
    /// <summary>
    /// リタイアRPC失敗
    /// </summary>
    private void RetireError()
    {
        // リタイア確認へ戻る
        SetPhase("RetireConfirm");
    }

    /// <summary>
    /// 楽曲ロード
    /// </summary>
    private IEnumerator LoadMusic(string fileName) 
    {
        string savePath = Application.persistentDataPath + "/music/" + fileName;

        WWW www = new WWW("file://" + savePath);

        // The coroutine suspends here until the read completes.
        yield return www;

        // A song that does not load is not played: the error is shown and its OK goes back to the
        // title, where the resources can be repaired.
        if (!string.IsNullOrEmpty(www.error) || !System.IO.File.Exists(savePath))
        {
            // A missing file fails the check even when WWW reported no error. musicSetFlag then
            // stays false, so Startup does not advance.
            SystemManager.Instance.Dialog.ShowDialogOk("楽曲の読み込みに失敗しました。\nタイトルに戻ります", ErrorHandler.MoveStart);
            yield break;
        }

        // ロードしてきたAudioClipを再生対象Musicオブジェクトかける
        musicManager.SetMusic(www.audioClip);

        // 楽曲セット完了
        musicSetFlag = true;
    }
    
    /// <summary>
    /// チュートリアル曲ロード
    /// </summary>
    private IEnumerator LoadTutorialMusic(string fileName)
    {
        // The first frame is skipped, and then the clip is loaded synchronously from Resources.
        yield return null;

        // .mp3は消す
        fileName = fileName.Replace(".mp3", string.Empty);

        // Replace removes every ".mp3" in the name; for example, a url of song.mp3 loads
        // Sounds/Rhythm/Music/song.
        AudioClip music = (AudioClip)Resources.Load("Sounds/Rhythm/Music/" + fileName);

        // ロードしてきたAudioClipを再生対象Musicオブジェクトかける
        musicManager.SetMusic(music);

        // 楽曲セット完了
        musicSetFlag = true;
    }

    /// <summary>
    /// 音声ロード
    /// </summary>
    /// <param name="pattern">シングルボタン:1  FullCombo:2  それ以外:0</param>
    private IEnumerator LoadVoice(uint pattern)
    {
        //---- 1. 音声パス解析
        // 友好度判定
        int characterID = musicStart.character_closeness.character_id;
        int tension = musicStart.character_closeness.closeness_tension;
        int love = musicStart.character_closeness.closeness_love;
        int death = musicStart.character_closeness.closeness_death;
        int[] friendShips = {tension, love, death};
        // The strongest closeness value picks the folder letter. Ties resolve in the order
        // tension, love, death, because the checks below run in that order.
        int maxFriendShip = Mathf.Max(friendShips);
        string friendShipPath;
        if(maxFriendShip == tension)
        {
            friendShipPath = "t";
        }
        else if(maxFriendShip == love)
        {
            friendShipPath = "l";
        }
        else if(maxFriendShip == death)
        {
            friendShipPath = "d";
        }
        else // tensionを初期値とする
        {
            friendShipPath = "t";
        }

        // シングルボタン || Full Combo 判定
        string patternPath;
        // Pattern 1 maps the party score to a rank clip by testing the borders from S downward, so
        // the first border reached wins; for example, a score at or above the A border but below S
        // gives 24.
        switch(pattern)
        {
            // シングルボタン
            case 1:
                // Sランク
                if(StageData.SRankBorderScore <= StageData.PartyScore)
                {
                    patternPath = "23";
                }
                // Aランク
                else if(StageData.ARankBorderScore <= StageData.PartyScore)
                {
                    patternPath = "24";
                }
                // Bランク
                else if(StageData.BRankBorderScore <= StageData.PartyScore)
                {
                    patternPath = "25";
                }
                // Cランク
                else if(StageData.CRankBorderScore <= StageData.PartyScore)
                {
                    patternPath = "26";
                }
                // Dランク
                else
                {
                    patternPath = "27";
                }
                break;
            
            // Full Combo
            case 2:
                patternPath = "28";
                break;
            
            // リタイア || ゲームオーバー || それ以外
            default:
                // Pattern 0 and any other value share this clip.
                patternPath = "29";
                break;
        }
        
        // For example, character 3 with love strongest and pattern 2 gives msg_03_l_028.mp3, with
        // the ID padded to two digits and the pattern number to three.
        string fileName = "msg_" + string.Format("{0:D2}", characterID) + "_" + friendShipPath + "_" + string.Format("{0:D3}", int.Parse(patternPath)) + ".mp3";
        string characterName = CommonUtil.CharacterNumToLive2DPath(characterID);
        // The voice is read from the character's live2d sounds folder under persistentDataPath,
        // whose name CommonUtil.CharacterNumToLive2DPath derives from the ID.
        string savePath = Application.persistentDataPath + "/live2d/" + characterName + "/sounds/" + fileName;

        //---- 2. 外部保存先からLoad
        WWW www = new WWW("file://" + savePath);

        yield return www;

        // A failed load is ignored without any message, and a voice volume of zero skips playback.
        if (!string.IsNullOrEmpty(www.error))
        {}
        else
        {
            if(voiceVolume > 0.0f)
            {
                // 音声鳴らす
                GameObject voiceManager = new GameObject("VoiceManager");
                // Each voice played creates a new VoiceManager object under RhythmManager, and
                // PlayOneShot uses voiceVolume as its volume scale.
                voiceManager.transform.SetParent(GameObject.Find("RhythmManager").transform, false);
                AudioSource audioSource = voiceManager.AddComponent<AudioSource>();
                audioSource.playOnAwake = false;
                audioSource.PlayOneShot(www.audioClip, voiceVolume);
            }
        }
    }
    
    /// <summary>
    /// カード画像ロード
    /// </summary>
    private IEnumerator LoadCardImage(int cardID, int position)
    {
        yield return null;

        // ゲームオブジェクト参照
        Image keyImage = null;
        
        // Positions 0 and 1 use the first and second key images; position 2 and any higher one
        // share the third.
        switch(position)
        {
        case 0:
            keyImage = GameObject.Find("FirstCharacterKey").GetComponent<Image>();
            break;
        case 1:
            keyImage = GameObject.Find("SecondCharacterKey").GetComponent<Image>();
            break;
        case 2:
        default:
            keyImage = GameObject.Find("ThirdCharacterKey").GetComponent<Image>();
            break;
        }

        // AssetDataからcard_id、表面絵取り出し
        AssetData assetData = CommonUtil.FindAssetData(musicStart.asset_data, STAGE_ASSET_CARD_ID, cardID, position);
        string url = assetData.url;
        int version = assetData.version;
        string[] str = url.Split('/');
        string spriteName = str[str.Length - 1];
        
        // 絵セットをAMAnager経由で行う
        SingletonMonoBehaviour<AssetBundleManager>.Instance.SetTextureSprite(url, version, keyImage, spriteName, ()=>{

            // The load flag is raised only when AssetBundleManager reports the sprite as set, so
            // Startup waits on the image itself rather than on this coroutine ending.
            switch(position)
            {
            case 0:
                //----- 第1の鍵絵 -----
                fKeyImageSetFlag = true;
                break;
            case 1:
                //----- 第2の鍵絵 -----
                sKeyImageSetFlag = true;
                break;
            case 2:
            default:
                //----- 第3の鍵絵 -----
                tKeyImageSetFlag = true;
                break;
            }

        });
    }
    
    /// <summary>
    /// 背景画像ロード
    /// </summary>
    private IEnumerator LoadBackgroundImage(int bgID)
    {
        yield return null;

        // ゲームオブジェクト参照
        Image background = GameObject.Find("StageBackground").GetComponent<Image>();

        // AssetDataからtype_1、bgID取り出し
        AssetData assetData = CommonUtil.FindAssetData(musicStart.asset_data, STAGE_ASSET_BG_ID, bgID, 0);
        // The background asset is found by type STAGE_ASSET_BG_ID, keyed by the stage's music_id
        // at position 0, and named the same way as the card sprites.
        string url = assetData.url;
        int version = assetData.version;
        string[] str = url.Split('/');
        string spriteName = str[str.Length - 1];

        // 絵セットをAMAnager経由で行う
        SingletonMonoBehaviour<AssetBundleManager>.Instance.SetTextureSprite(url, version, background, spriteName, ()=>{

            //----- 背景絵 -----
            backgroundSetFlag = true;

        });
    }
    
    /// <summary>
    /// OnDestroy
    /// </summary>
    void OnDestroy()
    {
        // 時間進行を復活
        Time.timeScale = 1.0f;
    }
}
