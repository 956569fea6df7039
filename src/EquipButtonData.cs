/*
 * Each equip slot button knows its slot number and the id of the card it holds, where -1 means
 * empty. A click asks the controller to remove the slot's card. A long press sends the slot number
 * and the button object to a delegate.
 */
using UnityEngine;
using com.solvedex.harvest;


// 装備スロットボタン
public class EquipButtonData : MonoBehaviour
{
    [SerializeField]
    private int equipNum;
    private int cardID;
    private CardSetController ctrl;

    public EquipButtonDelegate longCardButtonDelegate;

    public void SetData(int equipNum, int cardID, CardSetController ctrl)
    {
        this.equipNum = equipNum;
        this.ctrl = ctrl;
        SetCardID(cardID);
    }

    /// <summary>
    /// Setting -1 empties the slot at once. Any other id keeps the current sprite until SetSprite
    /// is called.
    /// </summary>
    public void SetCardID(int cardID)
    {
        this.cardID = cardID;
        if (cardID == -1) SetSprite(string.Empty);
    }

    /// <summary>
    /// SetSprite checks the stored cardID rather than its argument, so SetCardID must run first. An
    /// empty slot disables the button and loads the atlas; a filled slot uses str as its normal and
    /// pressed sprite.
    /// </summary>
    public void SetSprite(string str)
    {
        UIButton button = GameObjectUtil.GetComp<UIButton>(this.gameObject);
        UISprite sprite = GameObjectUtil.GetComp<UISprite>(this.gameObject);
        if (cardID == -1)
        {
            button.isEnabled = false;
            sprite.atlas = Resources.Load<UIAtlas>("Atlas/Card/CardSet/CardSetAtlas");
        }
        else
        {
            button.isEnabled = true;
            sprite.spriteName = str;
            button.normalSprite = str;
            button.pressedSprite = str;
        }
    }


    public int GetEquipNum()
    {
        return equipNum;
    }

    public int GetCardID()
    {
        return cardID;
    }
    public void OnClickEquipButton()
    {
        // Passes the slot number, not the card id, to the controller.
        ctrl.RemoveCard(equipNum);//外す
    }

    public void OnLongPressCardButton()
    {
        longCardButtonDelegate.Invoke(GetEquipNum(), this.gameObject);
    }
}
