/*
 * Builds and runs a music selection screen on NGUI widgets, and lists one button per song of the
 * chosen mode in a horizontal scroll view. Init caches child objects and wires the fixed buttons
 * and scroll callbacks. SetPanelData must run after it: it sets up the level, mode and training
 * buttons, a pool of difficulty icons and the miracle view, then calls CreateMusicSelect to build
 * and position the song list. When a mode has at least five songs, wrap content and the drag and
 * momentum callbacks switch UICenterOnChild off while the list moves and back on to snap it to a
 * song. Sprite loads gather in abList and are sent from SetInfoStamina, whose completion callback
 * shows the event banner once per SetPanelData.
 */
using api.response.data;
using com.solvedex.harvest;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The panel reads and writes its selection through the MusicSelectController found on the same
/// GameObject, which Init caches in ctrl.
/// </summary>
public class MusicSelectPanel : BasePanel
{
    /// <summary>
    /// 難易度アイコンの最大値
    /// </summary>
    public const int difficult_max = 20;
    /// <summary>
    /// Song count at which the list switches to wrapping and culling. Centering is then released
    /// during drags and momentum. Below this count the list stays a plain grid.
    /// </summary>
    public const int music_wrap_num = 5;

    /// <summary>
    /// 曲リストの座標を計算
    /// </summary>
    private UICenterOnChild center;

    /// <summary>
    /// 曲が配置されているScrollView
    /// </summary>
    private GameObject musicGrid;

    /// <summary>
    /// 楽曲選択コントローラー
    /// </summary>
    private MusicSelectController ctrl;

    /// <summary>
    /// 曲名ラベル
    /// </summary>
    private UILabel nameLabel;

    /// <summary>
    /// スコアメダルオブジェクト
    /// </summary>
    private MedalData medalScore;

    /// <summary>
    /// コンボメダルオブジェクト
    /// </summary>
    private MedalData medalCombo;

    /// <summary>
    /// クリアメダルオブジェクト
    /// </summary>
    private MedalData medalClear;

    /// <summary>
    /// Holds the stamina label. SetInfoStamina also positions an EventItem child beside it.
    /// </summary>
    private GameObject goStaminaLabel;

    private GameObject goKindLabel;

    /// <summary>
    /// Parent of both TrainingGrid and TrainingLabel. It is set in SetPanelData, so SetText,
    /// SetTraining and SetTrainingButton need that call first.
    /// </summary>
    private GameObject goTraining;

    /// <summary>
    /// 難易度アイコン
    /// </summary>
    private GameObject goDifficult;
    /// <summary>
    /// 難易度アイコンの待機中
    /// </summary>
    private GameObject goDifficultStore;
    /// <summary>
    /// 難易度アイコンのリスト
    /// </summary>
    private List<GameObject> listDifficult;

    /// <summary>
    /// Level button grid, set in SetPanelData (and again in GetSelectLevel). CreateMusicSelect,
    /// CheckSelectLevel and SetLevelActive read its RadioButtonParent, so they depend on it being
    /// set.
    /// </summary>
    private GameObject goLevel;

    /// <summary>
    /// 楽曲数
    /// </summary>
    private int musicNum;

    /// <summary>
    /// Pending sprite loads from song banners and event item thumbnails. Nothing sends them until
    /// SetInfoStamina hands the whole list to AssetBundleManager and clears it.
    /// </summary>
    private List<AssetBundleData> abList = new List<AssetBundleData>();

    /// <summary>
    /// clipOffset.x seen at the previous momentum callback. OnMomentumMove compares against it to
    /// tell when scrolling has nearly stopped.
    /// </summary>
    private float moveBefore;

    /// <summary>
    /// Guards SetBanner so the banner is set up only once. SetPanelData resets it.
    /// </summary>
    private bool bannerFlg;
    /// <summary>
    /// False only until the first SetPanelData finishes, so only that first call can set wrapFlg to
    /// true.
    /// </summary>
    private bool initFlg;

    /// <summary>
    /// True when the first mode shown had fewer than music_wrap_num songs. A later mode change to a
    /// larger mode then does one extra Reposition and sort in CreateMusicSelect, which clears the
    /// flag.
    /// </summary>
    private bool wrapFlg;

    /// <summary>
    /// Must run before any other member, since every cached field is filled here. It also hooks
    /// UICenterOnChild and UIScrollView events to EndCenterOn, OnMomentumMove, StartDrag and
    /// EndDrag.
    /// </summary>
    public override void Init(BasePanelController controller)
    {
        GameObject musicBackObject = GameObjectUtil.GetChild(gameObject, "MusicBack", true);
        GameObject listObject = GameObjectUtil.GetChild(musicBackObject, "MusicList/MusicScrollView", true);
        musicGrid = GameObjectUtil.GetChild(listObject, "MusicGrid", true);
        ctrl = GameObjectUtil.GetComp<MusicSelectController>(gameObject);
        center = GameObjectUtil.GetComp<UICenterOnChild>(musicGrid);
        // Centering starts on. The drag and momentum handlers turn it off and on only for modes
        // that reach music_wrap_num.
        center.enabled = true;
        center.onFinished = EndCenterOn;
        UIScrollView scrollView = GameObjectUtil.GetComp<UIScrollView>(listObject);
        scrollView.onMomentumMove = OnMomentumMove;
        scrollView.onDragStarted = StartDrag;
        scrollView.onDragFinished = EndDrag;


        GameObject nameLabelObject = GameObjectUtil.GetChild(musicBackObject, "NameLabel", true);
        nameLabel = GameObjectUtil.GetComp<UILabel>(nameLabelObject);

        GameObject difficultParent = GameObjectUtil.GetChild(musicBackObject, "Difficult", true);
        goDifficult = GameObjectUtil.GetChild(difficultParent, "DifficultGrid", true);
        goDifficultStore = GameObjectUtil.GetChild(difficultParent, "DifficultStore", true);
        listDifficult = new List<GameObject>();

        GameObject infoObject = GameObjectUtil.GetChild(musicBackObject, "InfoButton", true);
        GameObject rankingObject = GameObjectUtil.GetChild(infoObject, "RankingButton", true);
        UIButton btnRanking = GameObjectUtil.GetComp<UIButton>(rankingObject);
        CallbackUtil.SetButtonCallBack(btnRanking, ctrl.OnClickRankingButton);
        GameObject closenessrankingObject = GameObjectUtil.GetChild(infoObject, "ClosenessRankingButton", true);
        UIButton btnCRanking = GameObjectUtil.GetComp<UIButton>(closenessrankingObject);
        CallbackUtil.SetButtonCallBack(btnCRanking, ctrl.OnClickClosenessRankingButton);
        GameObject medalObject = GameObjectUtil.GetChild(infoObject, "MedalButton", true);
        UIButton btnMedal = GameObjectUtil.GetComp<UIButton>(medalObject);
        CallbackUtil.SetButtonCallBack(btnMedal, ctrl.OnClickMedalButton);

        GameObject buttonsObject = GameObjectUtil.GetChild(gameObject, "Buttons", true);
        GameObject nextObject = GameObjectUtil.GetChild(buttonsObject, "NextButton", true);
        UIButton btnNext = GameObjectUtil.GetComp<UIButton>(nextObject);
        CallbackUtil.SetButtonCallBack(btnNext, ctrl.OnClickNextButton);
        GameObject optionObject = GameObjectUtil.GetChild(buttonsObject, "OptionButton", true);
        UIButton btnOption = GameObjectUtil.GetComp<UIButton>(optionObject);
        CallbackUtil.SetButtonCallBack(btnOption, ctrl.OnClickOptionButton);

        GameObject staminaParent = GameObjectUtil.GetChild(musicBackObject, "Stamina", true);
        goStaminaLabel = GameObjectUtil.GetChild(staminaParent, "StaminaLabel", true);
        GameObject medalParent = GameObjectUtil.GetChild(musicBackObject, "Medal", true);
        GameObject medalGrid = GameObjectUtil.GetChild(medalParent, "Grid", true);
        GameObject scoreObject = GameObjectUtil.GetChild(medalGrid, "Medal_Score", true);
        medalScore = GameObjectUtil.GetComp<MedalData>(scoreObject);
        GameObject comboObject = GameObjectUtil.GetChild(medalGrid, "Medal_Combo", true);
        medalCombo = GameObjectUtil.GetComp<MedalData>(comboObject);
        GameObject clearObject = GameObjectUtil.GetChild(medalGrid, "Medal_Clear", true);
        medalClear = GameObjectUtil.GetComp<MedalData>(clearObject);
        GameObject kindParent = GameObjectUtil.GetChild(musicBackObject, "Kind", true);
        goKindLabel = GameObjectUtil.GetChild(kindParent, "KindLabel", true);

        GameObject miracleObject = GameObjectUtil.GetChild(gameObject, "MiracleView", true);
        EventMiracleController miracle = GameObjectUtil.GetComp<EventMiracleController>(miracleObject);
        miracle.Init();

        // While the tutorial is unfinished, the option, ranking, closeness ranking and medal
        // buttons stay disabled. Next stays enabled here, and SetPanelData may disable it later.
        if (!GameManager.Instance.isTutorialFinished())
        {
            btnOption.isEnabled = false;
            btnRanking.isEnabled = false;
            btnMedal.isEnabled = false;
            btnCRanking.isEnabled = false;
        }
    }

    /// <summary>
    /// Builds the screen for the given mode, stage and level indices. It is meant to run once after
    /// Init: each call adds another difficult_max icons to listDifficult, and it adds button
    /// callbacks again rather than replacing them.
    /// </summary>
    public void SetPanelData(int selectMode, int selectStage, int selectLevel)
    {
        MusicSelectData musicData = ctrl.GetData();

        // Swaps the shared background object's texture for this screen. The object is found by
        // name anywhere in the scene, so it must exist.
        Texture2D bgTex = Resources.Load<Texture2D>("Textures/Common/CommonBackGround/bg_cafeflorian");
        GameObject bgObject = GameObject.Find("BackGround");
        UITexture bgTexture = bgObject.GetComponent<UITexture>();
        bgTexture.mainTexture = bgTex;

        GameObject musicBackObject = GameObjectUtil.GetChild(gameObject, "MusicBack", true);
        GameObject listObject = GameObjectUtil.GetChild(musicBackObject, "MusicList/MusicScrollView", true);

        UIPanel scrollView = GameObjectUtil.GetComp<UIPanel>(listObject);
        scrollView.onClipMove += ctrl.CalcStagePos;

        GameObject levelParent = GameObjectUtil.GetChild(musicBackObject, "Level", true);
        goLevel = GameObjectUtil.GetChild(levelParent, "LevelGrid", true);
        // Buttons are looked up by the name "LevelButton (n)" for n from 0 to childCount−1. Every
        // child must follow that naming, or GetChild finds nothing for that index.
        for (int cnt = 0; cnt < goLevel.transform.childCount; cnt++)
        {
            GameObject levelObject = GameObjectUtil.GetChild(goLevel, "LevelButton (" + cnt + ")", true);
            LevelButtonData levelData = GameObjectUtil.GetComp<LevelButtonData>(levelObject);
            levelData.SetLevelNum(cnt, ctrl);
            UIButton btn = GameObjectUtil.GetComp<UIButton>(levelObject);
            CallbackUtil.AddButtonCallBack(btn, levelData.OnClickLevelButton);

            // Only the button whose index equals selectLevel is marked through the grid's
            // RadioButtonParent. An out-of-range selectLevel leaves no level button selected here.
            if (cnt == selectLevel)
            {
                RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(goLevel);
                radioButton.SelectButton(btn);
            }
        }

        GameObject modeParent = GameObjectUtil.GetChild(gameObject, "ModeButtons", true);
        GameObject modeGrid = GameObjectUtil.GetChild(modeParent, "ModeGrid", true);
        for (int cnt = 0; cnt < modeGrid.transform.childCount; cnt++)
        {
            GameObject modeObject = GameObjectUtil.GetChild(modeGrid, "ModeButton (" + cnt + ")", true);
            ModeButtonData modeData = GameObjectUtil.GetComp<ModeButtonData>(modeObject);
            modeData.SetModeNum(cnt, ctrl);
            UIButton btn = GameObjectUtil.GetComp<UIButton>(modeObject);
            CallbackUtil.AddButtonCallBack(btn, modeData.OnClickModeButton);

            if (cnt == selectMode)
            {
                RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(modeGrid);
                radioButton.SelectButton(btn);
            }

            // 選択しているヴァーサスの楽曲がなかったら色を灰色にする
            if (musicData.mode[cnt].musicDataList == null)
            {
                modeData.SetUnlock(false);
            }
        }

        goTraining = GameObjectUtil.GetChild(musicBackObject, "Training", true);
        GameObject trainingGrid = GameObjectUtil.GetChild(goTraining, "TrainingGrid", true);
        for (int cnt = 0; cnt < trainingGrid.transform.childCount; cnt++)
        {
            GameObject trainingObject = GameObjectUtil.GetChild(trainingGrid, "TrainingButton (" + cnt + ")", true);
            TrainingButtonData trainingData = GameObjectUtil.GetComp<TrainingButtonData>(trainingObject);
            // Button 0 gets false and button 1 gets true, which matches SetTrainingButton. The
            // array has two entries, so the grid must not hold more than two buttons.
            bool[] trainingFlg = new bool[] { false, true };
            trainingData.SetTrainingFlg(trainingFlg[cnt], ctrl);
            UIButton btn = GameObjectUtil.GetComp<UIButton>(trainingObject);
            CallbackUtil.AddButtonCallBack(btn, trainingData.OnClickTrainingButton);
        }

        // Pools difficult_max (20) icon instances, all hidden under the store object. SetDifficult
        // later moves the visible ones into the grid, and DestroyAllData destroys the pool.
        UnityEngine.Object objIcon = Resources.Load("Prefabs/Stage/MusicSelect/DifficultIcon");
        for (int cnt = 0; cnt < difficult_max; cnt++)
        {
            GameObject o = Instantiate(objIcon) as GameObject;
            o.transform.parent = goDifficultStore.transform;
            o.SetActive(false);
            listDifficult.Add(o);
        }

        // ステージ選択の初期化
        bannerFlg = false;

        // チュートリアルの場合以外は常にfalse
        if (!GameManager.Instance.isTutorialFinished())
        {
            const int stage0 = 0;
            Log.Info(GameManager.Instance.state.tutorialStep.ToString(), Log.ERichTextColor.normal);

            // During the tutorial, any stage other than index 0 disables the Next button.
            if (selectStage != stage0)
            {
                GameObject buttonParentObject = GameObjectUtil.GetChild(gameObject, "Buttons", true);
                GameObject btnNextObject = GameObjectUtil.GetChild(buttonParentObject, "NextButton", true);
                UIButton btnNext = GameObjectUtil.GetComp<UIButton>(btnNextObject);
                btnNext.isEnabled = false;
            }
        }

        // Example: on the first call with 3 songs in the selected mode, 3 < 5 sets wrapFlg. On
        // every later call initFlg is true, so the flag is cleared.
        if (!initFlg && musicData.mode[selectMode].musicNum < music_wrap_num)
        {
            wrapFlg = true;
        }
        else
        {
            wrapFlg = false;
        }

        initFlg = true;

        // ミラクルビュー
        if (GameManager.Instance.isTutorialFinished())
        {
            GameObject miracleObject = GameObjectUtil.GetChild(gameObject, "MiracleView", true);
            EventMiracleController miracle = GameObjectUtil.GetComp<EventMiracleController>(miracleObject);
            GameObject remainParent = GameObject.Find("RemainingTimeCounter");
            RemainingTimeCounter remainCounter = GameObjectUtil.GetComp<RemainingTimeCounter>(remainParent);
            // If the counter is not running, the miracle view shows the miracleTime from the data.
            // Otherwise it shows the counter's remaining time, and the counter is paused.
            if (!remainCounter.GetCanCount())
            {
                miracle.SetEventMiracleView(musicData.miracleTime, musicData.miracleNum, true);
            }
            else
            {
                miracle.SetEventMiracleView(remainCounter.GetRemainingTime(), musicData.miracleNum, true);
                remainCounter.Pause();
            }
        }

        CreateMusicSelect(selectMode, selectStage, selectLevel);

        // The scene title sprite lives under the panel's parent, not under the panel, at
        // MainBarPanel/SceneName.
        GameObject sceneParent = gameObject.transform.parent.gameObject;
        GameObject sceneMessageObject = GameObjectUtil.GetChild(sceneParent, "MainBarPanel/SceneName", true);
        UISprite sceneMessage = GameObjectUtil.GetComp<UISprite>(sceneMessageObject);
        sceneMessage.atlas = Resources.Load<UIAtlas>("Atlas/Stage/StageSceneAtlas");
        sceneMessage.spriteName = "title_select";
        sceneMessageObject.SetActive(true);

        if (!GameManager.Instance.isTutorialFinished())
        {
            GameObject arrow = GameObjectUtil.GetChild(musicBackObject, "Arrow", true);
            arrow.SetActive(false);
        }
    }

    /// <summary>
    /// 開催中のビッグイベントの楽曲配信バナーを設定
    /// </summary>
    public void SetBanner(string str)
    {
        // Only the first call after SetPanelData does any work. Later completion callbacks from
        // SetInfoStamina return at once.
        if (bannerFlg)
        {
            return;
        }

        bannerFlg = true;

        MusicSelectData musicData = ctrl.GetData();
        GameObject bannerObject = GameObjectUtil.GetChild(gameObject, "EventBack", true);
        // The banner object starts hidden. It is shown only when bannerAssetID is not −1 and a
        // matching EventImage asset exists.
        bannerObject.SetActive(false);

        //枠のAssetIdが-1出なければ、バナーを表示する
        if(musicData.bannerAssetID != -1)
        {
            AssetData assetData = CommonUtil.FindAssetData(musicData.assetData, (int)AssetData.AssetDataType.EventImage, musicData.bannerAssetID);
            if (assetData != null)
            {
                GameObject backObject = GameObjectUtil.GetChild(bannerObject, "EventBanner", true);
                UITexture texture = GameObjectUtil.GetComp<UITexture>(backObject);
                // The texture is loaded asynchronously under the cache name "banner_" plus the
                // asset id. The button callback is set right away, so the banner can be clicked
                // before the image arrives.
                AssetBundleManager.Instance.SetTexture(assetData.url, assetData.version, texture, "banner_" + musicData.bannerAssetID, 1, null);
                bannerObject.SetActive(true);
                UIButton button = GameObjectUtil.GetComp<UIButton>(backObject);
                CallbackUtil.SetButtonCallBack(button, ctrl.OnClickBanner);
            }
        }
    }

    /// <summary>
    /// 表示中のデータを一掃
    /// </summary>
    public void DestroyAllData()
    {
        //難易度アイコン
        foreach (GameObject o in listDifficult)
        {
            // Destroy only takes effect at the end of the frame. Detaching first removes each
            // object from its parent at once, so child counts and grid layout stop seeing it.
            o.transform.parent = null;
            Destroy(o);
        }
        listDifficult.Clear();

        // Song buttons are handled the same way, so a rebuild in the same frame starts from an
        // empty grid.
        List<GameObject> goList = GameObjectUtil.GetChildren(musicGrid);
        foreach (GameObject o in goList)
        {
            o.transform.parent = null;
            Destroy(o);
        }
        musicGrid.transform.DetachChildren();
    }

    /// <summary>
    /// Rebuilds the song list for one mode. pos is the song index to scroll to, and level is the
    /// level button to reselect. changeMode marks a rebuild after switching modes; it turns on the
    /// wrap-offset normalisation and the one-time wrapFlg Reposition.
    /// </summary>
    public void CreateMusicSelect(int mode,int pos,int level,bool changeMode = false)
    {
        // Old buttons are destroyed, then detached, because Destroy is deferred. Without the
        // detach, Reposition and AddChildren would still count the old children in this frame.
        if (musicGrid.transform.childCount > 0)
        {
            List<GameObject> goList = GameObjectUtil.GetChildren(musicGrid);
            foreach(GameObject o in goList)
            {
                Destroy(o);
            }

            musicGrid.transform.DetachChildren();
        }

        MusicSelectController ctrl = GameObjectUtil.GetComp<MusicSelectController>(gameObject);
        MusicSelectData musicData = ctrl.GetData();
        List<GameObject> musicObjectList = new List<GameObject>();

        GameObject musicBackObject = GameObjectUtil.GetChild(gameObject, "MusicBack", true);
        GameObject listObject = GameObjectUtil.GetChild(musicBackObject, "MusicList/MusicScrollView", true);

        // The wrap content needs its controller before any move, because its OnMove calls
        // ctrl.CalcStagePos.
        MusicSelectWrapContent wrapContent = GameObjectUtil.GetComp<MusicSelectWrapContent>(musicGrid);
        wrapContent.SetController(ctrl);
        wrapContent.SortAlphabetically();
        wrapContent.WrapContent();

        // The button count comes from musicDataList.Count. The wrap decisions further down use the
        // mode's musicNum field instead.
        musicNum = musicData.mode[mode].musicDataList.Count;

        // 現在のバージョンのステージ数分プレハブを作成
        UnityEngine.Object objButton = Resources.Load("Prefabs/Stage/MusicSelect/MusicButton");
        for (int cnt = 0; cnt < musicNum; cnt++)
        {
            GameObject o = Instantiate(objButton) as GameObject;
            musicObjectList.Add(o);

            // Names are zero-padded to three digits, for example index 7 becomes "music (007)".
            // GetObjectByNum and SetCenterMusic(int) rebuild the same string to find a button.
            string name = string.Format("{0:D3}", cnt);
            o.name = "music (" + name + ")";

            int number = cnt;
            MusicData data = musicData.mode[mode].musicDataList[number];
            if (data != null)
            {
                GameObject nameObject = GameObjectUtil.GetChild(o, "MusicTitle", true);
                UILabel titleLabel = GameObjectUtil.GetComp<UILabel>(nameObject);

                titleLabel.text = data.name;
            }

            GameObject newObject = GameObjectUtil.GetChild(o, "NewFlg", true);
            newObject.SetActive(data.newFlg);

            //チュートリアルが終わっていれば、アセットバンドルの画像を取得して戻す。
            if (GameManager.Instance.isTutorialFinished())
            {
                var GetAsset = CommonUtil.FindAssetData(musicData.assetData, (int)AssetData.AssetDataType.UnlockMusicBunnerImage, musicData.mode[mode].musicDataList[number].musicID);
                if (GetAsset != null)
                {
                    var asset = new AssetBundleData();
                    asset.url = GetAsset.url;
                    asset.version = GetAsset.version;
                    asset.imageName = "musicban_" + musicData.mode[mode].musicDataList[number].musicID;
                    asset.sprite = GameObjectUtil.GetComp<UISprite>(o);
                    abList.Add(asset);
                }
            }
            else
            {
                //チュートリアル中なら、ローカルの画像を取得
                UISprite sprite = GameObjectUtil.GetComp<UISprite>(o);
                sprite.atlas = Resources.Load<UIAtlas>("Atlas/Stage/StageSceneAtlas");
                sprite.spriteName = "musicban_" + musicData.mode[mode].musicDataList[number].musicID;
            }

            MusicButtonData musicButtonData = GameObjectUtil.GetComp<MusicButtonData>(o);
            musicButtonData.SetStageNum(cnt, musicData.mode[mode].musicDataList[number].musicID, ctrl, listObject);
            UIButton musicBtn = GameObjectUtil.GetComp<UIButton>(o);
            
            // Click callbacks are attached only once the tutorial is finished, so song buttons do
            // nothing while it runs.
            if (GameManager.Instance.isTutorialFinished()) CallbackUtil.SetButtonCallBack(musicBtn, musicButtonData.OnClickMusicButton);
        }

        GameObjectUtil.AddChildren(musicGrid, musicObjectList);

        UIGrid grid = GameObjectUtil.GetComp<UIGrid>(musicGrid);
        grid.Reposition();

        UIPanel scrollView = GameObjectUtil.GetComp<UIPanel>(listObject);
        // The initial scroll to pos happens only when MemoryDataManager has no
        // SendMusicSelectToStageCheck entry. When it has one, the existing position is kept and
        // normalised below.
        if (!SingletonMonoBehaviour<MemoryDataManager>.Instance.ContainsKey<SendMusicSelectToStageCheck>())
        {
            // Each song slot is about 62.9 units wide. Example: pos 3 moves the clip offset by
            // +188.7 and the panel by −188.7. These opposite changes scroll the visible window,
            // since moving an NGUI clipped panel that way keeps the content in place.
            float moveValue = pos * 62.9f;
            Vector3 vec = scrollView.clipOffset;
            vec.x += moveValue;
            scrollView.clipOffset = vec;

            Vector3 po = listObject.transform.localPosition;
            po.x -= moveValue;
            listObject.transform.localPosition = po;
        }

        // スクロールビューの表示が5個分以上になる場合にしゅ有効にする
        if (musicData.mode[mode].musicNum >= music_wrap_num)
        {
            scrollView.onClipMove += ctrl.CalcStagePos;
            wrapContent.enabled = true;
            wrapContent.cullContent = true;
            wrapContent.itemSize = 63;
            wrapContent.SortAlphabetically();

            if (SingletonMonoBehaviour<MemoryDataManager>.Instance.ContainsKey<SendMusicSelectToStageCheck>() || changeMode)
            {
                // Pulls the panel back when it has drifted more than one list length to the left.
                // Example with 10 songs and x = −800: x − 189 = −989 < −630, and ctrlNum = −989 /
                // 630 = −1 (integer division truncates). The shift is then 10 × 62.99 = 629.9, and
                // x becomes −170.1.
                if (scrollView.gameObject.transform.localPosition.x - 189 < -63 * musicData.mode[mode].musicNum)
                {
                    var ctrlNum = (int)(scrollView.gameObject.transform.localPosition.x - 189) / (63 * musicData.mode[mode].musicNum);
                    var moveValue = musicData.mode[mode].musicNum * 62.99f * -ctrlNum;
                    var vec = scrollView.clipOffset;
                    vec.x -= moveValue;
                    scrollView.clipOffset = vec;

                    Vector3 po = listObject.transform.localPosition;
                    po.x += moveValue;
                    listObject.transform.localPosition = po;
                }

                // The same for drift to the right, past two list lengths. Example with 10 songs
                // and x = 1300: 1489 > 1260, and ctrlNum = 1300 / 630 = 2. The shift is −1259.8,
                // and x becomes 40.2. The clip offset moves the opposite way, so the content stays
                // in place.
                if (scrollView.gameObject.transform.localPosition.x + 189 > 63 * musicData.mode[mode].musicNum * 2)
                {
                    var ctrlNum = (int)scrollView.gameObject.transform.localPosition.x / (63 * musicData.mode[mode].musicNum);
                    var moveValue = musicData.mode[mode].musicNum * -62.99f * ctrlNum;
                    var vec = scrollView.clipOffset;
                    vec.x -= moveValue;
                    scrollView.clipOffset = vec;

                    Vector3 po = listObject.transform.localPosition;
                    po.x += moveValue;
                    listObject.transform.localPosition = po;
                }

                wrapContent.WrapContent();
            }
        }
        else
        {
            wrapContent.enabled = false;
        }

        // Needed only when the screen first opened on a mode under the wrap threshold and now
        // shows one at or above it. The grid is laid out and sorted once more, then wrapFlg is
        // cleared so this happens once.
        if (changeMode && wrapFlg && musicData.mode[mode].musicNum >= music_wrap_num)
        {
            grid.Reposition();
            wrapContent.SortAlphabetically();
            wrapFlg = false;
        }

        // Called directly so the selection info matches the new position without waiting for a
        // clip move.
        ctrl.CalcStagePos(scrollView);

        RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(goLevel);
        GameObject btnObject = GameObjectUtil.GetChild(goLevel, "LevelButton (" + level + ")", true);
        UIButton btn = GameObjectUtil.GetComp<UIButton>(btnObject);
        radioButton.SelectButton(btn);
        // The level button is reselected after every rebuild. The false argument is passed through
        // to SetSendLevel, while CheckSelectLevel passes true.
        ctrl.SetSendLevel(level, false);
        ctrl.SetInfo();

        // During the tutorial, scrolling is disabled and the finger guide is moved to a fixed
        // point over the list.
        if (!GameManager.Instance.isTutorialFinished())
        {
            UIScrollView listScrollView = GameObjectUtil.GetComp<UIScrollView>(listObject);
            listScrollView.enabled = false;
            GameObject fingerParent = GameObjectUtil.GetChild(gameObject, "FingerPanel", true);
            CommonUtil.FingerMove(fingerParent, 437.0f, -69.0f);
        }
    }

    /// <summary>
    /// Returns the song button by its zero-padded index name. It depends on the "music (NNN)"
    /// format used in CreateMusicSelect.
    /// </summary>
    public GameObject GetObjectByNum(int num)
    {
        string name = string.Format("{0:D3}", num);
        return GameObjectUtil.GetChild(musicGrid, "music (" + name + ")", true);
    }

    public void SetInfoName(string name)
    {
        nameLabel.text = name;
    }

    public void SetText(string text)
    {
        GameObject objLabel = GameObjectUtil.GetChild(goTraining, "TrainingLabel", true);
        UILabel label = GameObjectUtil.GetComp<UILabel>(objLabel);
        label.text = text;
    }

    public void SetInfoStamina(int stamina,EventItem eventItem = null)
    {
        UILabel label = GameObjectUtil.GetComp<UILabel>(goStaminaLabel);
        GameObject eventObject = GameObjectUtil.GetChild(goStaminaLabel, "EventItem", true);

        // ResizeFreely makes label.width follow the text, which the icon placement below relies
        // on.
        label.overflowMethod = UILabel.Overflow.ResizeFreely;

        if (eventItem == null)
        {
            label.text = "消費体力 " + stamina;
            eventObject.SetActive(false);
        }
        else
        {
            // In this branch the label also shows the item's owned count, and the item icon sits
            // in the gap after the first word.
            label.text = "消費　　 " + stamina + "　（所持 " + eventItem.item_num + "）";
            UISprite sprite = GameObjectUtil.GetComp<UISprite>(eventObject);
            // When no asset is found, a local atlas is used instead.
            AssetData asset = CommonUtil.FindAssetData(ctrl.GetData().assetData, (int)AssetData.Type.ItemThumb, eventItem.item_id);

            if (asset != null)
            {
                string setName = "itemthum_" + eventItem.item_id;
                // A thumbnail is queued only when the sprite does not already show this item, so
                // repeated calls for the same item do not reload it.
                if (sprite.spriteName != setName)
                {
                    AssetBundleData abData = new AssetBundleData();

                    abData.imageName = setName;
                    abData.sprite = sprite;
                    abData.url = asset.url;
                    abData.version = asset.version;

                    abList.Add(abData);
                }
            }
            else
            {
                sprite.atlas = Resources.Load<UIAtlas>("itemthum_atlas_1");
                sprite.spriteName = "itemthum_" + eventItem.item_id;
            }

            Vector3 pos = eventObject.transform.localPosition;
            // Puts the icon 55 units right of the label's left edge. label.width is an int, so the
            // division truncates. Example: width 201 gives 201 / −2 = −100, so x = −45.
            pos.x = label.width / -2 + 55.0f;

            eventObject.transform.localPosition = pos;

            eventObject.SetActive(true);
        }

        // Sends every queued sprite, including song banners queued by CreateMusicSelect, in one
        // request; SetBanner runs as the completion callback. The list is cleared afterwards so
        // nothing is sent twice.
        AssetBundleManager.Instance.SetSpriteOnceCallback(abList, SetBanner);
        abList.Clear();
    }

    public void SetMedal(int score, int combo, int clear)
    {
        medalScore.SetMedalRank(score);
        medalCombo.SetMedalRank(combo);
        medalClear.SetMedalRank(clear);
    }

    public void SetKind(string kind, int kindID)
    {
        UILabel label = GameObjectUtil.GetComp<UILabel>(goKindLabel);
        label.text = kind;
        string textColor = string.Empty;
        string borderColor = string.Empty;

        // Only ids 1 to 3 choose colours. Any other id leaves both strings empty. Colours are
        // applied only when TryParseHtmlString succeeds, so otherwise the label keeps its previous
        // colours.
        switch (kindID)
        {
            case 1:
                textColor = "#F4D424";
                borderColor = "#000000";
                break;
            case 2:
                textColor = "#41B2ED";
                borderColor = "#FFFFFF";
                break;
            case 3:
                textColor = "#DB1721";
                borderColor = "#FFFFFF";
                break;
        }

        Color setColor;
        if (ColorUtility.TryParseHtmlString(textColor, out setColor))
        {
            label.color = setColor;
        }
        if (ColorUtility.TryParseHtmlString(borderColor, out setColor))
        {
            label.effectColor = setColor;
        }
    }

    public void SetTraining(bool training)
    {
        GameObject trainingObject = GameObjectUtil.GetChild(goTraining, "TrainingGrid", true);
        trainingObject.SetActive(training);
    }

    /// <summary>
    /// true selects button 1 and false selects button 0, the same mapping as the trainingFlg array
    /// in SetPanelData.
    /// </summary>
    public void SetTrainingButton(bool training)
    {
        GameObject trainingObject = GameObjectUtil.GetChild(goTraining, "TrainingGrid", true);
        RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(trainingObject);
        UIButton btn;
        if (training == true)
        {
            btn = GameObjectUtil.GetComp<UIButton>(GameObjectUtil.GetChild(trainingObject, "TrainingButton (1)", true));
        }
        else
        {
            btn = GameObjectUtil.GetComp<UIButton>(GameObjectUtil.GetChild(trainingObject, "TrainingButton (0)", true));
        }
        radioButton.SelectButton(btn);
    }

    /// <summary>
    /// 難易度アイコン表示数を修正してタの子grid更新
    /// </summary>
    /// <param name="difficult">難易度</param>
    public void SetDifficult(int difficult)
    {
        // Example: difficult 3 shows icons 0 to 2 and parks the other 17 hidden in the store. A
        // value of 0 or less hides all icons, and a value above 20 shows all 20.
        List<GameObject> showObjList = new List<GameObject>();
        int cnt = 0;

        foreach (GameObject difficultIcon in listDifficult)
        {
            //表示対象
            if (cnt < difficult)
            {
                difficultIcon.SetActive(true);
                showObjList.Add(difficultIcon);

            }
            //非表示対象
            else if (cnt >= difficult)
            {
                difficultIcon.SetActive(false);
                difficultIcon.transform.parent = goDifficultStore.transform;
            }
            cnt++;
        }

        // Visible icons are moved under the grid, then Reposition lays them out. Hidden ones were
        // moved back to the store so the grid does not space them.
        GameObjectUtil.AddChildren(goDifficult, showObjList);
        UIGrid grid = GameObjectUtil.GetComp<UIGrid>(goDifficult);
        grid.Reposition();
    }

    /// <summary>
    /// Checks the currently selected level button. When it fails the lock check, the selection
    /// moves to another level and is sent to the controller with true.
    /// </summary>
    public void CheckSelectLevel()
    {
        RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(goLevel);
        // GetLockFlg answers whether the level can be played: if the selected level is locked,
        // the selection moves to the level from FindFirstStage, and its button is disabled.
        LevelButtonData levelData = GameObjectUtil.GetComp<LevelButtonData>(radioButton.selecting.gameObject);
        if (!levelData.GetLockFlg())
        {
            MusicSelectData selectData = ctrl.GetData();
            int level = ctrl.FindFirstStage(selectData.selectMode, selectData.selectStage);

            UIButton btn = GameObjectUtil.GetComp<UIButton>(radioButton.selecting.gameObject);
            GameObject setObject = GameObjectUtil.GetChild(goLevel, "LevelButton (" + level + ")", true);
            UIButton setBtn = GameObjectUtil.GetComp<UIButton>(setObject);
            radioButton.SelectButton(setBtn);
            // The previously selected button is disabled after the selection moves away from it.
            btn.isEnabled = false;

            ctrl.SetSendLevel(level, true);
        }
    }

    /// <summary>
    /// Updates one level button's lock state. The selected button's enabled state is changed only
    /// when it is being locked. Example: unlocking the selected level leaves its button as it is,
    /// while locking any level disables it.
    /// </summary>
    public void SetLevelActive(int level,bool unlock)
    {
        RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(goLevel);
        LevelButtonData selectData = GameObjectUtil.GetComp<LevelButtonData>(radioButton.selecting.gameObject);

        GameObject levelObject = GameObjectUtil.GetChild(goLevel, "LevelButton (" + level + ")", true);
        LevelButtonData levelData = GameObjectUtil.GetComp<LevelButtonData>(levelObject);
        levelData.SetLock(unlock);

        if (selectData.GetLevelNum() != level || !unlock)
        {
            UIButton btn = GameObjectUtil.GetComp<UIButton>(levelObject);
            btn.isEnabled = unlock;
        }

        // The button at index 4 is shown only while unlocked, not merely disabled.
        if (level == 4) levelObject.SetActive(unlock);
    }

    /// <summary>
    /// Turns centering on and moves to the given button. When centering finishes, EndCenterOn may
    /// turn it off again, and the info is refreshed right away.
    /// </summary>
    public void SetCenterMusic(Transform t)
    {
        center.enabled = true;
        center.CenterOn(t);
        ctrl.SetInfo();
    }

    /// <summary>
    /// For modes with music_wrap_num songs or more, centering is released after each snap so
    /// wrapped scrolling is not pulled back. Smaller lists keep it on.
    /// </summary>
    public void EndCenterOn()
    {
        MusicSelectData data = ctrl.GetData();
        if (data.mode[data.selectMode].musicNum >= music_wrap_num)
        {
            center.enabled = false;
        }
    }

    /// <summary>
    /// Centering is turned off while dragging a wrapped list, so it does not fight the finger.
    /// </summary>
    public void StartDrag()
    {
        MusicSelectData data = ctrl.GetData();
        if (data.mode[data.selectMode].musicNum >= music_wrap_num)
        {
            center.enabled = false;
        }
    }

    public void EndDrag()
    {
        MusicSelectData data = ctrl.GetData();
        // After a drag, centering comes back at once only if the controller's moveTouch is under 2
        // in size. Larger flicks leave it off and let OnMomentumMove turn it on.
        if (data.mode[data.selectMode].musicNum >= music_wrap_num && Mathf.Abs(ctrl.moveTouch) < 2.0f)
        {
            center.enabled = true;
        }
    }

    /// <summary>
    /// Runs during momentum only while centering is off. When clipOffset.x changes by less than 2
    /// units between two callbacks, scrolling counts as slow enough, and centering is turned on to
    /// snap to a song.
    /// </summary>
    public void OnMomentumMove()
    {
        if (center.enabled) return;
        GameObject musicBackObject = GameObjectUtil.GetChild(gameObject, "MusicBack", true);
        GameObject listObject = GameObjectUtil.GetChild(musicBackObject, "MusicList/MusicScrollView", true);
        UIPanel scrollView = GameObjectUtil.GetComp<UIPanel>(listObject);

        Vector2 clipOffset = scrollView.clipOffset;

        if (Mathf.Abs(clipOffset.x - moveBefore) < 2.0f)
        {
            center.enabled = true;
        }
        else
        {
            // moveBefore is updated only while the list is still moving fast. Once centering is
            // on, the guard at the top stops further updates.
            moveBefore = scrollView.clipOffset.x;
        }
    }

    /// <summary>
    /// Looks up the button by the same three-digit name format and centers on it.
    /// </summary>
    public void SetCenterMusic(int num)
    {
        string name = string.Format("{0:D3}", num);
        GameObject o = GameObjectUtil.GetChild(musicGrid, "music (" + name + ")", true);
        SetCenterMusic(o.transform);
    }

    /// <summary>
    /// Reads the mode from whichever mode button the grid's RadioButtonParent has selected.
    /// selecting must be set, as it is after SetPanelData.
    /// </summary>
    public int GetSelectMode()
    {
        GameObject modeParent = GameObjectUtil.GetChild(gameObject, "ModeButtons", true);
        GameObject modeGrid = GameObjectUtil.GetChild(modeParent, "ModeGrid", true);
        RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(modeGrid);
        ModeButtonData modeData = GameObjectUtil.GetComp<ModeButtonData>(radioButton.selecting.gameObject);
        return modeData.GetModeNum();
    }

    public int GetSelectLevel()
    {
        // It reassigns goLevel to the level grid that SetPanelData found.
        GameObject musicBackObject = GameObjectUtil.GetChild(gameObject, "MusicBack", true);
        GameObject levelParent = GameObjectUtil.GetChild(musicBackObject, "Level", true);
        goLevel = GameObjectUtil.GetChild(levelParent, "LevelGrid", true);
        RadioButtonParent radioButton = GameObjectUtil.GetComp<RadioButtonParent>(goLevel);
        LevelButtonData levelData = GameObjectUtil.GetComp<LevelButtonData>(radioButton.selecting.gameObject);
        return levelData.GetLevelNum();
    }
}

/// <summary>
/// ステージ選択スクロールの動きを制御
/// </summary>
public class MusicSelectWrapContent : UIWrapContent
{
    /// <summary>
    /// Set through SetController. OnMove uses it, so SetController must be called before the panel
    /// moves.
    /// </summary>
    private MusicSelectController ctrl;

    public void SetController(BasePanelController ctrl)
    {
        // The cast throws InvalidCastException if the controller passed in is not a
        // MusicSelectController.
        this.ctrl = (MusicSelectController)ctrl;
    }

    /// <summary>
    /// Runs the normal wrap step first, then lets the controller recompute the selected stage from
    /// the panel position.
    /// </summary>
    protected override void OnMove(UIPanel panel)
    {
        base.OnMove(panel);
        ctrl.CalcStagePos(panel);
    }
}
