using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// One character of the formation screen's character grid; a tap puts it into or takes it out of
/// the current deck, unless it is locked.
/// </summary>
public class FormationButtonData : MonoBehaviour
{
	private int characterID;
	private FormationController ctrl;
	private bool enable;

	public void Init(int characterID, FormationController ctrl)
	{
		this.characterID = characterID;
		this.ctrl = ctrl;
	}

	public void SetEnable(bool enable)
	{
		this.enable = enable;
	}

	public void OnClickFormationButton()
	{
		if (enable)
		{
			ctrl.SelectCharacter(characterID);
		}
	}

	/// <summary>The character's detail is a screen not in this code.</summary>
	public void OnLongPressFormationButton()
	{
		Log.Info("FormationButtonData OnLongPress " + characterID, Log.ERichTextColor.normal);
	}
}
