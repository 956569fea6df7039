/*
 * Builds and drives the deck-editing screen for one character, passing button presses to a
 * CardSetController. Init must run first, because it stores the controller and the scroll view
 * that the other methods use. SetPanelData then does the rest of the setup. It fills the scrolling
 * card list from the given CardSetData, binding each button to its index and card id. It also
 * creates three empty equip slots and shows the character's name. DestroyAllData removes the slot
 * and card buttons so the panel can be filled again. The other methods update the sort label and
 * the four power values.
 */
using com.solvedex.harvest;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardSetPanel : BasePanel
{
    private CardSetController ctrl;
    private LoadScrollView loadScrollView;
    private CardSetData data;
    // Use this for initialization
    public override void Init(BasePanelController controller)
    {
        this.ctrl = (CardSetController)controller;

        GameObject back = GameObjectUtil.GetChild(this.gameObject, "Back");
        GameObject buttons = GameObjectUtil.GetChild(back, "Buttons");
        GameObject backButton = GameObjectUtil.GetChild(buttons, "BackButton");
        UIButton backUIButton = GameObjectUtil.GetComp<UIButton>(backButton);
        CallbackUtil.SetButtonCallBack(backUIButton, ctrl.OnClickBackButton);

        GameObject enterButton = GameObjectUtil.GetChild(buttons, "EnterButton");
        UIButton enterUIButton = GameObjectUtil.GetComp<UIButton>(enterButton);
        CallbackUtil.SetButtonCallBack(enterUIButton, ctrl.OnClickEnterButton);

        GameObject recommendButton = GameObjectUtil.GetChild(buttons, "RecommendButton");
        UIButton recommendUIButton = GameObjectUtil.GetComp<UIButton>(recommendButton);
        CallbackUtil.SetButtonCallBack(recommendUIButton, ctrl.OnClickRecommendButton);

        GameObject cardBack = GameObjectUtil.GetChild(back, "CardBack");
        GameObject sortBack = GameObjectUtil.GetChild(cardBack, "SortBack");
        GameObject sort = GameObjectUtil.GetChild(sortBack, "Sort");
        GameObject sortButton = GameObjectUtil.GetChild(sort, "SortButton");
        UIButton sortUIButton = GameObjectUtil.GetComp<UIButton>(sortButton);
        CallbackUtil.SetButtonCallBack(sortUIButton, ctrl.OnClickSortButton);

        GameObject turnButton = GameObjectUtil.GetChild(sort, "TurnButton");
        UIButton turnUIButton = GameObjectUtil.GetComp<UIButton>(turnButton);
        CallbackUtil.SetButtonCallBack(turnUIButton, ctrl.OnClickTurnButton);

        GameObject scrollView = GameObjectUtil.GetChild(cardBack, "Scroll View");
        loadScrollView = GameObjectUtil.GetComp<LoadScrollView>(scrollView);

        // While the tutorial is unfinished, the info labels are hidden and the enter button is
        // disabled.
        if(!GameManager.Instance.isTutorialFinished())
        {
            GameObject info = GameObjectUtil.GetChild(this.gameObject, "Back/CharacterBack/Labels/Info");
            info.SetActive(false);
            enterUIButton.isEnabled = false;
        }

    }
    /// <summary>
    /// The data object is kept by reference, so the panel and any other holder of it see the same
    /// card list.
    /// </summary>
    public void SetPanelData(ref CardSetData data)
    {
        this.data = data;

        loadScrollView.SetStatus(100, data.list.Count, 20, 1);
        loadScrollView.SetLoadDataMax(data.list.Count);
        UnityEngine.Object buttonObject = Resources.Load("Prefabs/Card/CardSet/SetCardButton");
        loadScrollView.Init(buttonObject);

        GameObject back = GameObjectUtil.GetChild(this.gameObject, "Back");
        GameObject cardBack = GameObjectUtil.GetChild(back, "CardBack");
        GameObject scrollView = GameObjectUtil.GetChild(cardBack, "Scroll View");
        // Looks up the same "Scroll View" child that Init used, so loadScrollView points to the
        // same component as before.
        loadScrollView = GameObjectUtil.GetComp<LoadScrollView>(scrollView);

        UIScrollView uiScrollView = GameObjectUtil.GetComp<UIScrollView>(scrollView);
        // With 8 cards or fewer, scrolling is switched off.
        if (data.list.Count <= 8)
        {
            uiScrollView.enabled = false;
        }

        // The binding loop below reads data.list only after this controller sort, so button i gets
        // the card at position i in that order.
        ctrl.SortList(false);

        int i = 0;
        foreach (GameObject each in loadScrollView.GetList())
        {
            GameObject card = GameObjectUtil.GetChild(each, "Card");
            CardSetButtonData setButton = GameObjectUtil.GetComp<CardSetButtonData>(card);
            // Loaded button i is tied to data.list[i], so GetList must not return more buttons
            // than the list has cards.
            setButton.SetIndex(i, data.list[i].id, ctrl);
            UIButton setUiButton = GameObjectUtil.GetComp<UIButton>(card);
            CallbackUtil.SetButtonCallBack(setUiButton, setButton.OnClickCardSetButton);

            LongPressButton longPress = GameObjectUtil.GetComp<LongPressButton>(card);

            // A long press goes to the card button first, which then forwards it through its
            // delegate to the controller.
            longPress.longPressDelegate = setButton.OnLongPressCardButton;
            setButton.longCardButtonDelegate = ctrl.OnLongPressCardButton;

            // During the tutorial only the first card stays usable. The others are disabled but
            // keep their normal sprite and color, so they look unchanged.
            if(!GameManager.Instance.isTutorialFinished() && i != 0)
            {
                setUiButton.disabledSprite = setUiButton.normalSprite;
                setUiButton.disabledColor = setUiButton.defaultColor;
                setUiButton.isEnabled = false;
            }

            i++;
        }



        GameObject characterBack = GameObjectUtil.GetChild(back, "CharacterBack");
        GameObject grid = GameObjectUtil.GetChild(characterBack, "EquipGrid");
        UnityEngine.Object equipObject = Resources.Load("Prefabs/Card/CardSet/EquipButton");

        List<GameObject> childList = new List<GameObject>();

        // Creates three equip slots named "EquipButton (0)" to "(2)". Each starts with card id -1,
        // which marks it empty and disables its button.
        for (int slot = 0; slot < 3; slot++)
        {
            GameObject equip = UnityEngine.Object.Instantiate(equipObject) as GameObject;
            equip.name = "EquipButton (" + slot + ")";
            EquipButtonData equipData = GameObjectUtil.GetComp<EquipButtonData>(equip);
            equipData.SetData(slot, -1, ctrl);
            UIButton equipUIButton = GameObjectUtil.GetComp<UIButton>(equip);
            CallbackUtil.SetButtonCallBack(equipUIButton, equipData.OnClickEquipButton);

            LongPressButton equipLongPress = GameObjectUtil.GetComp<LongPressButton>(equip);
            equipLongPress.longPressDelegate = equipData.OnLongPressCardButton;

            equipData.longCardButtonDelegate = ctrl.OnLongPressEquipButton;

            childList.Add(equip);
        }
  
        GameObjectUtil.AddChildren(grid, childList);

        UIGrid uiGrid = GameObjectUtil.GetComp<UIGrid>(grid);
        // Reposition lays out the new slot buttons, so it must run after AddChildren.
        uiGrid.Reposition();

        CharacterToCardSet characterToCardSet = MemoryDataManager.Instance.Data<CharacterToCardSet>();

        GameObject nameObject = GameObjectUtil.GetChild(characterBack, "Name");
        GameObject labelObject = GameObjectUtil.GetChild(nameObject, "NameLabel");
        UILabel label = GameObjectUtil.GetComp<UILabel>(labelObject);
        label.text = data.name;

        // Hides the scene name in the sibling MainBarPanel; this needs the panel to have a parent
        // object.
        var mainBar = GameObjectUtil.GetChild(this.gameObject.transform.parent.gameObject, "MainBarPanel/SceneName");
        mainBar.SetActive(false);

    }
    /// <summary>
    /// Clears both grids. The equip slots and the card buttons are destroyed, and then the scroll
    /// view drops its own data.
    /// </summary>
    public void DestroyAllData()
    {
        GameObject back = GameObjectUtil.GetChild(this.gameObject, "Back");
        GameObject characterBack = GameObjectUtil.GetChild(back, "CharacterBack");
        GameObject grid = GameObjectUtil.GetChild(characterBack, "EquipGrid");
        List<GameObject> ChildList = GameObjectUtil.GetChildren(grid);

        foreach (GameObject obj in ChildList)
        {
            UnityEngine.Object.Destroy(obj);
        }
        NGUITools.DestroyChildren(grid.transform);

        GameObject cardBack = GameObjectUtil.GetChild(back, "CardBack");
        GameObject scrollView = GameObjectUtil.GetChild(cardBack, "Scroll View");
        GameObject cardGrid = GameObjectUtil.GetChild(scrollView, "Grid");
        List<GameObject> cardChildList = GameObjectUtil.GetChildren(cardGrid);

        foreach (GameObject obj in cardChildList)
        {
            // Unity's Destroy takes effect later, so each card is detached first to leave the grid
            // empty at once.
            obj.transform.parent = null;
            UnityEngine.Object.Destroy(obj);
        }

        NGUITools.DestroyChildren(cardGrid.transform);
        
        loadScrollView.DestroyAllData();


    }
    /// <summary>
    /// The label text is the string that CardSortData gives for the parameter number.
    /// </summary>
    public void SetSortLabel(int parameter)
    {
        GameObject back = GameObjectUtil.GetChild(this.gameObject, "Back");
        GameObject cardBack = GameObjectUtil.GetChild(back, "CardBack");
        GameObject sortBack = GameObjectUtil.GetChild(cardBack, "SortBack");
        GameObject sort = GameObjectUtil.GetChild(sortBack, "Sort");
        GameObject sortButton = GameObjectUtil.GetChild(sort, "SortButton");
        GameObject labelObject = GameObjectUtil.GetChild(sortButton, "Label");
        UILabel label = GameObjectUtil.GetComp<UILabel>(labelObject);
        label.text = CardSortData.ParameterNumToStr(parameter);
    }
    public void SetCardPower(CardPower power)
    {
        GameObject back = GameObjectUtil.GetChild(this.gameObject, "Back");
        GameObject characterBack = GameObjectUtil.GetChild(back, "CharacterBack");
        GameObject powerGrid = GameObjectUtil.GetChild(characterBack, "PowerGrid");
        // The order hp, tap, swipe, suspend matches the children "Power (0)" to "Power (3)".
        int[] powerParameter = new int[] { power.hp, power.tap, power.swipe, power.suspend };
        for (int i = 0; i < 4; i++)
        {
            GameObject paramObj = GameObjectUtil.GetChild(powerGrid, "Power (" + i + ")");
            GameObject dataObj = GameObjectUtil.GetChild(paramObj, "Data");
            UILabel powerLabel = GameObjectUtil.GetComp<UILabel>(dataObj);
            powerLabel.text = powerParameter[i].ToString();

        }


    }
}
