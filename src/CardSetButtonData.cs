using UnityEngine;

/// <summary>
/// One card of the deck-building list: a tap equips it, a long press shows its detail.
/// </summary>
public class CardSetButtonData : MonoBehaviour
{
	public EquipButtonDelegate longCardButtonDelegate;

	private int index;

	private CardSetController ctrl;

	public void SetIndex(int index, int cardID, CardSetController ctrl)
	{
		this.index = index;
		this.ctrl = ctrl;
	}

	public void OnClickCardSetButton()
	{
		ctrl.EquipCard(index);
	}

	public void OnLongPressCardButton()
	{
		longCardButtonDelegate(index, gameObject);
	}
}
