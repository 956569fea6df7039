using UnityEngine;

/// <summary>
/// The view of a panel; its controller hands itself over in Init.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public virtual void Init(BasePanelController controller)
	{
	}
}
