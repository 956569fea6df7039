using UnityEngine;

/// <summary>
/// One card of a card list: its data index and card id, and what a tap or a long press on it calls.
/// </summary>
public class CardButtonData : MonoBehaviour
{
	public EquipButtonDelegate longCardButtonDelegate;

	private CardButtonDelegate cardButtonDelegate;

	private int index;

	private int cardID;

	private string spriteName;

	public void SetDelegate(CardButtonDelegate cardButtonDelegate)
	{
		this.cardButtonDelegate = cardButtonDelegate;
	}

	public void SetData(int index, int cardID)
	{
		this.index = index;
		this.cardID = cardID;
	}

	public void SetID(int cardID)
	{
		this.cardID = cardID;
	}

	/// <summary>Remembers the thumbnail asked for this card.</summary>
	public void SetSprite(string spriteName)
	{
		this.spriteName = spriteName;
	}

	public int GetIndex()
	{
		return index;
	}

	public void OnClickCardButton()
	{
		if (cardButtonDelegate != null)
		{
			cardButtonDelegate(index, gameObject);
		}
	}

	public void OnLongPressCardButton()
	{
		longCardButtonDelegate(index, gameObject);
	}
}
