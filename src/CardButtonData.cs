using UnityEngine;

/// <summary>
/// One card of a card list: its data index, and what a tap or a long press on it calls.
/// </summary>
public class CardButtonData : MonoBehaviour
{
	public EquipButtonDelegate longCardButtonDelegate;

	private CardButtonDelegate cardButtonDelegate;

	private int index;

	public void SetDelegate(CardButtonDelegate cardButtonDelegate)
	{
		this.cardButtonDelegate = cardButtonDelegate;
	}

	public void SetData(int index, int cardID)
	{
		this.index = index;
	}

	public void SetID(int cardID)
	{
	}

	/// <summary>The thumbnail reaches the card's UISprite through AssetBundleManager.</summary>
	public void SetSprite(string spriteName)
	{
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
