/*
 * Runs a card-list panel: a sortable list of cards shown through a pooled LoadScrollView, whose
 * objects are refilled as the view scrolls. Init must run first; it wires the sort and turn
 * buttons, finds the LoadScrollView and makes ScrollViewCreate its create callback. SetPanelData
 * then stores the shared CardListData, sizes the pool, sorts, fills and wires each card object.
 * Sort changes, order flips and lock changes all work on that one data object and end either in
 * SortList or in a direct update of one pooled card, after which the owner's reset or lock-end
 * callback runs. Thumbnails and event icons are collected into AssetBundleData requests and handed
 * to AssetBundleManager as one batch per pass.
 */
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

public class CardList : CHTMonoBehaviour {

    /// <summary>
    /// Shared card list, set by SetPanelData and cleared by DestroyAllData. The sort, scroll, lock
    /// and long-press paths read it without a null check, so SetPanelData must run before any of
    /// them.
    /// </summary>
    private CardListData data = null;
    /// <summary>
    /// Called by SetStatusStr for every card drawn; its CardSelectCode decides the card's tint,
    /// whether its button works and which reason sprite shows.
    /// </summary>
    private CardSelectDelegate cardSelectDelegate = null;
    /// <summary>
    /// Called at the end of every ScrollViewCreate pass, with the view.
    /// </summary>
    private CardScrollDelegate cardScrollDelegate = null;
    private CardButtonDelegate cardButtonDelegate = null;
    /// <summary>
    /// Called after a sort change or an order flip, so the owner can react to the new order.
    /// </summary>
    private CardResetDelegate cardResetDelegate = null;
    /// <summary>
    /// Called only when a changed lock belongs to a card that currently has a pooled object.
    /// </summary>
    private CardLockEndDelegate cardLockEndDelegate = null;
    /// <summary>
    /// Found in Init; SetPanelData and every later path use it, so Init has to run first.
    /// </summary>
    private LoadScrollView loadScrollView = null;

    // 初期化
    public void Init(string str, CardSelectDelegate cardSelectDelegate, CardScrollDelegate cardScrollDelegate) {

        // 表示文字列
        GameObject label = GameObjectUtil.GetChild(base.gameObject, "Label");
        UILabel comp_label = GameObjectUtil.GetComp<UILabel>(label);
        comp_label.text = str;

        // ソート列
        GameObject sort = GameObjectUtil.GetChild(base.gameObject, "Sort");

        // ソートボタン
        GameObject sortbutton = GameObjectUtil.GetChild(sort, "SortButton");
        UIButton comp_sortbutton = GameObjectUtil.GetComp<UIButton>(sortbutton);
        // Taps on the sort button open the sort panel through OnClickSortButton.
        CallbackUtil.SetButtonCallBack(comp_sortbutton, OnClickSortButton);

        // ターンボタン
        GameObject turnbutton = GameObjectUtil.GetChild(sort, "TurnButton");
        UIButton comp_turnbutton = GameObjectUtil.GetComp<UIButton>(turnbutton);
        // Taps on the turn button flip ascending/descending through OnClickTurnButton.
        CallbackUtil.SetButtonCallBack(comp_turnbutton, OnClickTurnButton);

        // スクロールバック
        GameObject scrollback = GameObjectUtil.GetChild(base.gameObject, "ScrollBack");

        // カードスクロール
        GameObject cardscroll = GameObjectUtil.GetChild(scrollback, "CardScroll");
        loadScrollView = GameObjectUtil.GetComp<LoadScrollView>(cardscroll);

        // From here on the view refills its pooled objects by calling ScrollViewCreate with a
        // shift number.
        loadScrollView.create = ScrollViewCreate;

        this.cardSelectDelegate = cardSelectDelegate;
        this.cardScrollDelegate = cardScrollDelegate;
    }

    // データ登録
    public void SetPanelData(ref CardListData data, CardButtonDelegate cardButtonDelegate, CardResetDelegate cardResetDelegate, CardLockEndDelegate cardLockEndDelegate) {

        // The field keeps a reference to the caller's CardListData, so sorting and lock changes
        // made here change the caller's object too.
        this.data = data;

        // スクロールバック
        GameObject scrollback = GameObjectUtil.GetChild(base.gameObject, "ScrollBack");

        // カードスクロール
        GameObject cardscroll = GameObjectUtil.GetChild(scrollback, "CardScroll");

        // グリッド
        GameObject grid = GameObjectUtil.GetChild(cardscroll, "Grid");

        // The load maximum is the larger of the card count and the objects already pooled, so
        // existing objects keep counting: 3 cards with 10 pooled objects gives 10.
        loadScrollView.SetLoadDataMax(Mathf.Max(data.list.Count, loadScrollView.GetObjectNum()));
        Object original = Resources.Load("Prefabs/Card/CardList/Card");
        // The pool is built from the Card prefab loaded from Resources.
        loadScrollView.Init(original);

        // Objects beyond the card count are hidden; with 3 cards and 10 objects, objects 3 to 9
        // are switched off.
        if (data.list.Count < loadScrollView.GetObjectNum()) {
            for (int i = data.list.Count; i < loadScrollView.GetObjectNum(); i++) {
                loadScrollView.GetList()[i].SetActive(false);
            }
        }
        List<AssetBundleData> assetList = new List<AssetBundleData>();

        // リストを読み込み
        SortList();

        // A tap on each card goes to its CardButtonData. A long press goes to CardButtonData first
        // and then back to OnLongPressCardButton here.
        foreach (GameObject obj in loadScrollView.GetList()) {
            GameObject card = GameObjectUtil.GetChild(obj, "Card");
            CardButtonData cardbuttondata = GameObjectUtil.GetComp<CardButtonData>(card);
            cardbuttondata.SetDelegate(cardButtonDelegate);
            UIButton button = GameObjectUtil.GetComp<UIButton>(card);
            CallbackUtil.SetButtonCallBack(button, cardbuttondata.OnClickCardButton);
            LongPressButton longButton = GameObjectUtil.GetComp<LongPressButton>(card);
            longButton.longPressDelegate = cardbuttondata.OnLongPressCardButton;
            cardbuttondata.longCardButtonDelegate = OnLongPressCardButton;
        }

        // ソート列
        GameObject sort = GameObjectUtil.GetChild(base.gameObject, "Sort");

        // ソートボタン
        GameObject sortbutton = GameObjectUtil.GetChild(sort, "SortButton");

        // ラベル
        GameObject label = GameObjectUtil.GetChild(sortbutton, "Label");
        UILabel comp_label = GameObjectUtil.GetComp<UILabel>(label);
        // The sort button label shows the current sort parameter.
        comp_label.text = CardSortData.ParameterNumToStr((int)data.parameter);

        // The owner's callbacks are stored last; SortList, when called above, reads
        // cardButtonDelegate from this field.
        this.cardButtonDelegate = cardButtonDelegate;
        this.cardResetDelegate = cardResetDelegate;
        this.cardLockEndDelegate = cardLockEndDelegate;
    }

    // すべてのカードを削除
    public void DestroyAllData() {

        // スクロールバック
        GameObject scrollback = GameObjectUtil.GetChild(base.gameObject, "ScrollBack");

        // カードスクロール
        GameObject cardscroll = GameObjectUtil.GetChild(scrollback, "CardScroll");

        // グリッド
        GameObject grid = GameObjectUtil.GetChild(cardscroll, "Grid");

        // Unity's Destroy only takes effect at the end of the frame. Detaching each child from the
        // grid first removes it from the grid at once.
        List<GameObject> list = GameObjectUtil.GetChildren(grid);
        foreach (GameObject obj in list) {
            obj.transform.parent = null;
            Destroy(obj);
        }
        UIScrollView comp_scrollview = GameObjectUtil.GetComp<UIScrollView>(cardscroll);
        // Scrolling can have been disabled by a long press or by a short list, so it is switched
        // back on here.
        comp_scrollview.enabled = true;

        loadScrollView.DestroyAllData();

        // After this, every path that reads data needs SetPanelData again.
        data = null;
    }

    // カードを長押しした
    public void OnLongPressCardButton(int cardIndex, GameObject go) {

        // 入力受付を外す
        SingletonMonoBehaviour<GameInputManager>.Instance.InputEnable(false);

        // スクロールバック
        GameObject scrollback = GameObjectUtil.GetChild(base.gameObject, "ScrollBack");

        GameObject cardscroll = GameObjectUtil.GetChild(scrollback, "CardScroll");
        UIScrollView scrollView = GameObjectUtil.GetComp<UIScrollView>(cardscroll);
        // Scrolling is frozen while the detail window is open. ResetScrollViewEnable, passed below
        // as the end callback, turns it back on.
        scrollView.enabled = false;

        // The detail window gets its card and callbacks through this shared SendToCardInfo object,
        // so these fields must be set before Open.
        SendToCardInfo sendToCardInfo = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToCardInfo>();
        sendToCardInfo.cardLockButtonDelegate = ChangeCardLock;
        // cardIndex is the index into data.list that SetData stored on the card's CardButtonData.
        sendToCardInfo.data = data.list[cardIndex];
        sendToCardInfo.cardInfoEndDelegate = ResetScrollViewEnable;

        // カード詳細ウィンドウを開く
        SingletonMonoBehaviour<PanelManager>.Instance.Open<CardInfoController>();

        // Input is switched back on as soon as Open returns.
        SingletonMonoBehaviour<GameInputManager>.Instance.InputEnable(true);
        SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_DEPLOYMENT");
    }

    public void ResetScrollViewEnable() {
        // With 10 or fewer cards, scrolling stays off, matching SortList, which disables scrolling
        // at that size.
        if (data.list.Count <= 10) {
            return;
        }
        GameObject scrollback = GameObjectUtil.GetChild(base.gameObject, "ScrollBack");
        GameObject cardscroll = GameObjectUtil.GetChild(scrollback, "CardScroll");
        UIScrollView comp_ScrollView = GameObjectUtil.GetComp<UIScrollView>(cardscroll);
        comp_ScrollView.enabled = true;
    }

    // ソートを押した
    public void OnClickSortButton() {

        SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");
        Log.Info("Clicked Sort Button", Log.ERichTextColor.normal);

        // The sort panel receives SortChanged through this shared SendToSort. The choice the user
        // makes reaches SortList as a SendCardSortToCardList entry.
        SendToSort sendToSort = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToSort>();
        sendToSort.sortDelegate = SortChanged;
        sendToSort.filterFlg = true;

        SingletonMonoBehaviour<PanelManager>.Instance.Open<CardSortController>();
    }

    // ソートが変更されたことを通知する
    public void SortChanged() {
        SortList();
        // The owner is told after the list has been re-sorted and redrawn.
        cardResetDelegate();
    }

    // ターンボタンを押した
    public void OnClickTurnButton() {

        SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");
        Log.Info("Clicked Turn Button", Log.ERichTextColor.normal);

        SetTurn();
        cardResetDelegate();
    }

    // ロックに変更があった
    public void ChangeCardLock(CardListParameter cardData, bool value) {

        // The index is looked up in data.list, which is the index the pooled objects use.
        int index = data.FindData(cardData);

        // The lock flag is stored in the data, so any later redraw through SetStatusStr shows the
        // new lock state.
        data.list[index].cardLock = value;

        // Pooled objects hold data indices from ListCount minus KeepNum up to ListCount minus 1.
        // Only a card in that window has an object to update. With ListCount 30 and KeepNum 20 the
        // window is 10 to 29, so index 15 maps to object 5. When the shift is 0 or less, the index
        // is used as it is.
        if(index >= (loadScrollView.GetListCount() - loadScrollView.GetLoadKeepNum()) && index < loadScrollView.GetListCount()) {
            int shift = loadScrollView.GetListCount() - loadScrollView.GetLoadKeepNum();
            if(shift > 0) {
                index -= shift;
            }
            GameObject parent = loadScrollView.GetListObject(index);
            GameObject go = GameObjectUtil.GetChild(parent, "Card");
            GameObject locked = GameObjectUtil.GetChild(go, "Lock");
            locked.SetActive(value);
            CardButtonData cardButtonData = GameObjectUtil.GetComp<CardButtonData>(go);
            // The owner gets the card object, the index stored on its CardButtonData and the new
            // lock value.
            cardLockEndDelegate(go, cardButtonData.GetIndex(), value);
        }
    }

    // スクロールビュー作成
    public void ScrollViewCreate(int shiftNum) {

        // count is the data index of the first object visited. With a negative shift the pool is
        // walked from its last object down, starting at data index ListCount minus 1. Otherwise it
        // is walked from object 0 up, starting at ListCount minus KeepNum, clamped to 0. For
        // example, ListCount 30 and KeepNum 20 going forward fills objects 0, 1, … with cards 10,
        // 11, ….
        int count = (shiftNum < 0) ? loadScrollView.GetListCount() - 1 : loadScrollView.GetListCount() - loadScrollView.GetLoadKeepNum();
        if (count < 0) {
            count = 0;
        }
        int start = (shiftNum < 0) ? loadScrollView.GetList().Count - 1 : 0;
        int inv = (shiftNum < 0) ? -1 : 1;

        List<AssetBundleData> assetList = new List<AssetBundleData>();

        // The walk ends as soon as the object index leaves the pool, in either direction.
        while (start < loadScrollView.GetList().Count && start >= 0) {
            GameObject loadObject = loadScrollView.GetListObject(start);
            // An object with no card for its data index is hidden rather than filled.
            if (count >= data.list.Count || count < 0) {
                loadObject.SetActive(false);
            } else {
                loadObject.SetActive(true);
                CardListParameter cardData = data.list[count];
                GameObject instance = GameObjectUtil.GetChild(loadObject, "Card");

                SetStatusStr(instance, cardData);

                CardButtonData cardbuttondata = GameObjectUtil.GetComp<CardButtonData>(instance);
                // The stored index and id are what taps and long presses report back.
                cardbuttondata.SetData(count, cardData.id);

                int nextShiftIndex = start + shiftNum;
                // nextShiftIndex is the object this card would trade places with. When it falls
                // outside 0 to KeepNum minus 1, the thumbnail and event icon are requested fresh;
                // otherwise the drawn cards are swapped. With shift 5 and KeepNum 20, object 3
                // swaps with object 8, while object 17 (17 + 5 = 22) reloads.
                if (nextShiftIndex >= loadScrollView.GetLoadKeepNum() || nextShiftIndex < 0) {
                    UISprite sprite = GameObjectUtil.GetComp<UISprite>(instance);
                    // The thumbnail entry is looked up in the user's asset data by the
                    // card-thumbnail type and the card id.
                    api.response.data.AssetData assetData = SingletonMonoBehaviour<GameManager>.Instance.userData.FindAssetData((int)api.response.data.AssetData.Type.CardThumb, data.list[count].id, 0);
                    if (assetData != null) {
                        AssetBundleData assetBundleData = new AssetBundleData();
                        assetBundleData.url = assetData.url;
                        assetBundleData.version = assetData.version;
                        assetBundleData.imageName = "cardthum180_" + data.list[count].id.ToString();
                        cardbuttondata.SetSprite(assetBundleData.imageName);
                        assetBundleData.sprite = sprite;
                        assetList.Add(assetBundleData);
                    } else {
                        // With no asset entry, a fallback sprite from a local Resources atlas is
                        // shown instead.
                        sprite.atlas = Resources.Load<UIAtlas>("Atlas/Stage/StageSceneAtlas");
                        sprite.spriteName = "cardthum180_0";
                    }

                    GameObject eventObject = GameObjectUtil.GetChild(instance, "Event");
                    UISprite eventSprite = GameObjectUtil.GetComp<UISprite>(eventObject);
                    string eventSpriteName = "eventicon_" + data.list[count].eventIcon.ToString();

                    // The event icon comes from the card's own eventAsset. The Event child is
                    // hidden when the card has none.
                    api.response.data.AssetData eventAssetData = data.list[count].eventAsset;
                    if (eventAssetData != null) {
                        AssetBundleData eventBundleData = new AssetBundleData();
                        eventBundleData.url = eventAssetData.url;
                        eventBundleData.version = eventAssetData.version;
                        eventBundleData.atlasName = eventAssetData.atlas_name;
                        eventBundleData.imageName = eventSpriteName;
                        eventBundleData.sprite = eventSprite;
                        assetList.Add(eventBundleData);
                        eventObject.SetActive(true);
                    } else {
                        eventObject.SetActive(false);
                    }
                } else {
                    // The Card children of the two objects trade parents. Each takes the other's
                    // local position, so each parent keeps its layout while the drawn card moves.
                    GameObject swapObject = loadScrollView.GetListObject(shiftNum + start);
                    GameObject instance2 = GameObjectUtil.GetChild(swapObject, "Card");
                    Vector3 pos1 = instance.transform.localPosition;
                    Vector3 pos2 = instance2.transform.localPosition;
                    instance.transform.parent = swapObject.transform;
                    instance.transform.localPosition = pos2;
                    instance2.transform.parent = loadObject.transform;
                    instance2.transform.localPosition = pos1;
                }

            }
            // The object index and the data index move together, one step in the walk's direction.
            start += inv;
            count += inv;
        }
        // All thumbnail and event requests gathered in this pass go to AssetBundleManager as one
        // batch.
        SingletonMonoBehaviour<AssetBundleManager>.Instance.SetSprite(assetList, 1, null);
        cardScrollDelegate(loadScrollView);
    }

    // 昇順・降順を切り替える
    public void SetTurn() {
        // Anything other than ascending becomes ascending, so the order flips on each call.
        if (data.turn == SORT_TURN.ASCENDING) {
            data.turn = SORT_TURN.DESCENDING;
        } else {
            data.turn = SORT_TURN.ASCENDING;
        }
        GameObject sort = GameObjectUtil.GetChild(base.gameObject, "Sort");
        GameObject turn = GameObjectUtil.GetChild(sort, "TurnButton");
        GameObject label = GameObjectUtil.GetChild(turn, "Label");
        UILabel comp_label = GameObjectUtil.GetComp<UILabel>(label);
        // The turn button label shows ascending (昇順) or descending (降順) for the new order.
        string str = (data.turn == SORT_TURN.ASCENDING) ? "昇順" : "降順";
        comp_label.text = str;

        // The list is re-sorted with the new order and redrawn.
        SortList();
    }

    // リストを並び替える
    public void SortList() {

        // A choice posted by the sort panel is copied into data once and then cleared, so later
        // calls do not apply it again.
        if (SingletonMonoBehaviour<MemoryDataManager>.Instance.ContainsKey<SendCardSortToCardList>()) {
            SendCardSortToCardList sended = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCardSortToCardList>();
            data.filter = sended.filter;
            data.priority = sended.priority;
            data.parameter = sended.parameter;
            SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<SendCardSortToCardList>();
        }

        // This is read after any pending choice is applied, so the label below matches the sort
        // just done.
        int parameter_prev = (int)data.parameter;

        // data.Sort runs after any pending choice has been copied into data.
        data.Sort();

        // ソート列
        GameObject sort = GameObjectUtil.GetChild(base.gameObject, "Sort");

        // ソートボタン
        GameObject sortbutton = GameObjectUtil.GetChild(sort, "SortButton");

        // ラベル
        GameObject label = GameObjectUtil.GetChild(sortbutton, "Label");
        UILabel comp_label = GameObjectUtil.GetComp<UILabel>(label);
        comp_label.text = CardSortData.ParameterNumToStr(parameter_prev);

        // スクロールバック
        GameObject scrollback = GameObjectUtil.GetChild(base.gameObject, "ScrollBack");

        // カードスクロール
        GameObject cardscroll = GameObjectUtil.GetChild(scrollback, "CardScroll");

        // グリッド
        GameObject grid = GameObjectUtil.GetChild(cardscroll, "Grid");

        // The grid's children are walked in hierarchy order and filled from the window's first
        // data index upward.
        List<GameObject> list = GameObjectUtil.GetChildren(grid);

        // The start index is the same as the forward start in ScrollViewCreate: ListCount minus
        // KeepNum, clamped to 0. first keeps it so data indices can be mapped to objects later.
        int cnt = loadScrollView.GetListCount() - loadScrollView.GetLoadKeepNum();
        if (cnt < 0) {
            cnt = 0;
        }
        int first = cnt;
        List<AssetBundleData> assetList = new List<AssetBundleData>();

        foreach (GameObject obj in list) {
            // Objects past the end of the list are hidden.
            if (cnt >= data.list.Count) {
                obj.SetActive(false);
            } else {
                obj.SetActive(true);
                CardListParameter cardData = data.list[cnt];
                GameObject instance = GameObjectUtil.GetChild(obj, "Card");

                SetStatusStr(instance, cardData);

                CardButtonData cardbuttondata = GameObjectUtil.GetComp<CardButtonData>(instance);
                cardbuttondata.SetData(cnt, cardData.id);

                UISprite cardSprite = GameObjectUtil.GetComp<UISprite>(instance);
                string cardSpriteName = "cardthum180_" + data.list[cnt].id.ToString();
                // A thumbnail is only requested when the sprite name differs, so cards already
                // showing the right image are not reloaded. Unlike ScrollViewCreate, this path
                // uses the card's own assetData and sets no fallback sprite.
                if (cardSpriteName != cardSprite.spriteName) {
                    api.response.data.AssetData assetData = data.list[cnt].assetData;
                    if (assetData != null) {
                        AssetBundleData assetBundleData = new AssetBundleData();
                        assetBundleData.url = assetData.url;
                        assetBundleData.version = assetData.version;
                        assetBundleData.atlasName = assetData.atlas_name;
                        assetBundleData.imageName = cardSpriteName;
                        cardbuttondata.SetSprite(assetBundleData.imageName);
                        assetBundleData.sprite = cardSprite;
                        assetList.Add(assetBundleData);
                    }
                }

                GameObject eventObject = GameObjectUtil.GetChild(instance, "Event");
                UISprite evSprite = GameObjectUtil.GetComp<UISprite>(eventObject);
                string eventSpriteName = "eventicon_" + data.list[cnt].eventIcon.ToString();
                // The Event child's visibility is only changed when the icon name differs from
                // what is already shown.
                if (eventSpriteName != evSprite.spriteName) {
                    api.response.data.AssetData eventAssetData = data.list[cnt].eventAsset;
                    if (eventAssetData != null) {
                        AssetBundleData eventBundleData = new AssetBundleData();
                        eventBundleData.url = eventAssetData.url;
                        eventBundleData.version = eventAssetData.version;
                        eventBundleData.atlasName = eventAssetData.atlas_name;
                        eventBundleData.imageName = eventSpriteName;
                        eventBundleData.sprite = evSprite;
                        assetList.Add(eventBundleData);
                        eventObject.SetActive(true);
                    } else {
                        eventObject.SetActive(false);
                    }
                }
                cnt++;
            }
        }
        // When fewer items were drawn than the keep count, extra pooled objects are created for
        // the rest of the list and wired the same way as in SetPanelData. The object of data
        // index i sits at i less the window's first data index.
        if (cnt < loadScrollView.GetLoadKeepNum()) {
            Object original = Resources.Load("Prefabs/Card/CardList/Card");
            // num is the number of cards not yet drawn. If every card was already drawn, the for
            // loop below runs zero times.
            int num = data.list.Count - cnt;
            loadScrollView.CreateData(original, num);
            for (int i = cnt; i < data.list.Count; i++) {
                CardListParameter cardData = data.list[i];
                // For example, with first 0, 4 cards drawn, KeepNum 20 and 12 cards in the list, 8
                // objects are created and cards 4 to 11 go to objects 4 to 11.
                GameObject card = loadScrollView.GetListObject(i - first);
                GameObject instance = GameObjectUtil.GetChild(card, "Card");

                SetStatusStr(instance, data.list[i]);

                CardButtonData cardbuttondata = GameObjectUtil.GetComp<CardButtonData>(instance);
                cardbuttondata.SetData(i, cardData.id);

                UISprite cardSprite = GameObjectUtil.GetComp<UISprite>(instance);
                string cardSpriteName = "cardthum180_" + data.list[i].id.ToString();
                if (cardSpriteName != cardSprite.spriteName) {
                    api.response.data.AssetData assetData = data.list[i].assetData;
                    if (assetData != null) {
                        AssetBundleData assetBundleData = new AssetBundleData();
                        assetBundleData.url = assetData.url;
                        assetBundleData.version = assetData.version;
                        assetBundleData.atlasName = assetData.atlas_name;
                        assetBundleData.imageName = cardSpriteName;
                        cardbuttondata.SetSprite(assetBundleData.imageName);
                        assetBundleData.sprite = cardSprite;
                        assetList.Add(assetBundleData);
                    }
                }
                // New objects get the same tap and long-press wiring that SetPanelData gives
                // existing ones.
                cardbuttondata.SetDelegate(cardButtonDelegate);
                UIButton button = GameObjectUtil.GetComp<UIButton>(instance);
                CallbackUtil.SetButtonCallBack(button, cardbuttondata.OnClickCardButton);
                LongPressButton longButton = GameObjectUtil.GetComp<LongPressButton>(instance);
                longButton.longPressDelegate = cardbuttondata.OnLongPressCardButton;
                cardbuttondata.longCardButtonDelegate = OnLongPressCardButton;

                GameObject eventObject = GameObjectUtil.GetChild(instance, "Event");
                UISprite evSprite = GameObjectUtil.GetComp<UISprite>(eventObject);
                string eventSpriteName = "eventicon_" + data.list[i].eventIcon.ToString();
                if (eventSpriteName != evSprite.spriteName) {
                    api.response.data.AssetData eventAssetData = data.list[i].eventAsset;
                    if (eventAssetData != null) {
                        AssetBundleData eventBundleData = new AssetBundleData();
                        eventBundleData.url = eventAssetData.url;
                        eventBundleData.version = eventAssetData.version;
                        eventBundleData.atlasName = eventAssetData.atlas_name;
                        eventBundleData.imageName = eventSpriteName;
                        eventBundleData.sprite = evSprite;
                        assetList.Add(eventBundleData);
                        eventObject.SetActive(true);
                    } else {
                        eventObject.SetActive(false);
                    }
                }
            }
        }
        // Every request gathered while redrawing goes out as one batch.
        SingletonMonoBehaviour<AssetBundleManager>.Instance.SetSprite(assetList, 1, null);

        UIGrid grid_comp = GameObjectUtil.GetComp<UIGrid>(grid);
        // Setting repositionNow makes the grid lay its children out again after shown and hidden
        // objects change.
        grid_comp.repositionNow = true;
        UIScrollView comp_ScrollView = GameObjectUtil.GetComp<UIScrollView>(cardscroll);
        // With 10 or fewer cards, the view is reset to its start and scrolling is switched off;
        // ResetScrollViewEnable uses the same limit.
        if (data.list.Count <= 10) {
            comp_ScrollView.ResetPosition();
            comp_ScrollView.enabled = false;
        }
    }

    // 状態文字列を設定
    public void SetStatusStr(GameObject instance, CardListParameter cardData) {

        GameObject label = GameObjectUtil.GetChild(instance, "LevelLabel");
        UILabel comp_label = GameObjectUtil.GetComp<UILabel>(label);
        comp_label.text = "Lv" + cardData.level.ToString();

        GameObject statuslabel = GameObjectUtil.GetChild(instance, "StatusLabel");
        UILabel comp_statuslabel = GameObjectUtil.GetComp<UILabel>(statuslabel);
        // Pooled objects are reused, so the status label is reset to empty white text before each
        // fill.
        comp_statuslabel.text = string.Empty;
        comp_statuslabel.color = Color.white;
        // The status label shows the value the list is sorted by. Tap, swipe and suspend values
        // get their own colours, while hp, integrate and skill level stay white. Parameters not
        // listed here leave the label empty.
        switch (data.parameter) {
            case CardSortParameter.TAP: comp_statuslabel.color = Color.yellow; comp_statuslabel.text += cardData.power.tap.ToString(); break;
            case CardSortParameter.SWIPE: comp_statuslabel.color = Color.blue; comp_statuslabel.text += cardData.power.swipe.ToString(); break;
            case CardSortParameter.SUSPEND: comp_statuslabel.color = Color.red; comp_statuslabel.text += cardData.power.suspend.ToString(); break;
            case CardSortParameter.HP: comp_statuslabel.text += cardData.power.hp.ToString(); break;
            case CardSortParameter.INTEGRATE: comp_statuslabel.text += cardData.integrate.ToString(); break;
            case CardSortParameter.SKILLLEVEL: comp_statuslabel.text += cardData.skillLevel.ToString(); break;
            case CardSortParameter.RARELITY: comp_statuslabel.text = cardData.rarelity.ToString(); break;
        }
        // When sorting by level, the value is already in the level label, so the status label is
        // hidden and the level label's tween is stopped at full opacity.
        if (data.parameter == CardSortParameter.LEVEL) {
            statuslabel.SetActive(false);
            TweenAlpha label_alpha = GameObjectUtil.GetComp<TweenAlpha>(label);
            label_alpha.enabled = false;
            label_alpha.value = 0.0f;
            UILabel label_label = GameObjectUtil.GetComp<UILabel>(label);
            label_label.alpha = 1.0f;

        } else {
            // For other parameters both labels are shown, with their tweens enabled and started
            // from value 0 at full label alpha.
            statuslabel.SetActive(true);
            {
                TweenAlpha label_alpha = GameObjectUtil.GetComp<TweenAlpha>(label);
                label_alpha.enabled = true;
                label_alpha.value = 0.0f;
                UILabel label_label = GameObjectUtil.GetComp<UILabel>(label);
                label_label.alpha = 1.0f;
            }
            {
                TweenAlpha statuslabel_alpha = GameObjectUtil.GetComp<TweenAlpha>(statuslabel);
                statuslabel_alpha.value = 0.0f;
                UILabel statuslabel_label = GameObjectUtil.GetComp<UILabel>(statuslabel);
                statuslabel_label.alpha = 1.0f;
            }
        }
        GameObject locked = GameObjectUtil.GetChild(instance, "Lock");
        // The lock icon follows the card's cardLock flag, so lock changes show up on every redraw.
        locked.SetActive(cardData.cardLock);

        // ラベルのtweenGroupを設定する
        TweenAlpha labelAlpha = GameObjectUtil.GetComp<TweenAlpha>(label);
        // Both label tweens are put in tween group 1.
        labelAlpha.tweenGroup = 1;
        TweenAlpha status = GameObjectUtil.GetComp<TweenAlpha>(statuslabel);
        status.tweenGroup = 1;

        GameObject reasonRoot = GameObjectUtil.GetChild(instance, "Reason");
        UISprite reason = GameObjectUtil.GetComp<UISprite>(reasonRoot);
        UIButton parentButton = GameObjectUtil.GetComp<UIButton>(instance);
        // CanSelect gives a full-colour, working button. Equiped and Lock give a dimmed, disabled
        // button with a reason sprite. CantSelect dims and disables with no reason shown. Any
        // other code gives a mid-grey button that still works.
        switch (cardSelectDelegate(cardData)) {
            case CardSelectCode.CanSelect:
                parentButton.defaultColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                parentButton.enabled = true;
                reasonRoot.SetActive(false);
                break;
            case CardSelectCode.Equiped:
                parentButton.defaultColor = new Color(0.3f, 0.3f, 0.3f, 1.0f);
                parentButton.enabled = false;
                reason.spriteName = "equiped";
                reasonRoot.SetActive(true);
                break;
            case CardSelectCode.Lock:
                parentButton.defaultColor = new Color(0.3f, 0.3f, 0.3f, 1.0f);
                parentButton.enabled = false;
                reason.spriteName = "locked";
                reasonRoot.SetActive(true);
                break;
            case CardSelectCode.CantSelect:
                parentButton.defaultColor = new Color(0.3f, 0.3f, 0.3f, 1.0f);
                parentButton.enabled = false;
                reasonRoot.SetActive(false);
                break;
            default:
                parentButton.defaultColor = new Color(0.6f, 0.6f, 0.6f, 1.0f);
                parentButton.enabled = true;
                reasonRoot.SetActive(false);
                break;
        }
        CardButtonData cardButtonData = GameObjectUtil.GetComp<CardButtonData>(instance);
        cardButtonData.SetID(cardData.id);
    }
}
