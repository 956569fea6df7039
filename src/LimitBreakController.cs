using UnityEngine;

/// <summary>
/// The limit break screen: shows the card the last limit break gave.
/// </summary>
public class LimitBreakController : BasePanelController
{
	[SerializeField]
	private CardAnimation cardAnimation;

	/// <summary>Opens the result with the card stored in SendCardLimitBreakData.</summary>
	public void OpenCardAnimation()
	{
		cardAnimation.Open(SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCardLimitBreakData>().data);
	}
}
