using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// One member icon of a deck row; a tap takes the member out of the deck when the row is the
/// current deck.
/// </summary>
public class FormationDeckButtonData : MonoBehaviour
{
	private int characterID;
	private FormationController ctrl;
	private int position;
	private int deckRow;

	public void Init(int characterID, FormationController ctrl, int position, int deckRow)
	{
		this.characterID = characterID;
		this.ctrl = ctrl;
		this.position = position;
		this.deckRow = deckRow;
	}

	public void SetID(int characterID)
	{
		this.characterID = characterID;
	}

	public void OnClickDeckButton()
	{
		if (characterID != 0)
		{
			ctrl.RemoveCharacter(deckRow, position);
		}
	}

	/// <summary>The character's detail is a screen not in this code.</summary>
	public void OnLongPressDeckButton()
	{
		Log.Info("FormationDeckButtonData OnLongPress " + characterID, Log.ERichTextColor.normal);
	}
}
