using UnityEngine;

/// <summary>
/// An arrow of the formation screen: rotates the centred deck by its direction (1 right, -1 left).
/// </summary>
public class FormationArrowButtonData : MonoBehaviour
{
	private int direction;
	private FormationController ctrl;

	public void SetData(int direction, FormationController ctrl)
	{
		this.direction = direction;
		this.ctrl = ctrl;
	}

	public void OnClickArrowButton()
	{
		ctrl.RotateDeck(direction);
	}
}
