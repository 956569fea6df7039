/*
 * Lets the player pick what a card list is sorted by: Init gives each sort parameter a labelled
 * button, and a tap writes the choice into SendCardSortToCardList, closes the panel, then calls
 * the sortDelegate the opener left in SendToSort.
 */
using UnityEngine;

/// <summary>
/// The sort panel: a button per sort parameter; the choice goes to SendCardSortToCardList and the
/// opener's sortDelegate.
/// </summary>
public class CardSortController : BasePanelController
{
	protected override void Init()
	{
		for (int i = 0; i <= (int)CardSortParameter.LEVEL; i++)
		{
			// Copied on each pass so that each button's lambda keeps its own value, not the loop's
			// last one.
			int parameter = i;
			GameObject button = GameObjectUtil.GetChild(gameObject, "Parameter (" + i + ")");
			GameObjectUtil.GetComp<UILabel>(GameObjectUtil.GetChild(button, "Label")).text = CardSortData.ParameterNumToStr(i);
			CallbackUtil.SetButtonCallBack(GameObjectUtil.GetComp<UIButton>(button), () => OnClickParameterButton(parameter));
		}
		CallbackUtil.SetButtonCallBack(GameObjectUtil.GetComp<UIButton>(GameObjectUtil.GetChild(gameObject, "CloseButton")), OnClickCloseButton);
		inited = true;
	}

	public void OnClickParameterButton(int parameter)
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_POSITIVE");
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCardSortToCardList>().parameter = (CardSortParameter)parameter;
		SingletonMonoBehaviour<PanelManager>.Instance.Close<CardSortController>();
		// Called last, since the opener's delegate reads the parameter set above.
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendToSort>().sortDelegate();
	}

	public void OnClickCloseButton()
	{
		SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");
		SingletonMonoBehaviour<PanelManager>.Instance.Close<CardSortController>();
	}
}
