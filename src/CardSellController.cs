using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// The sell screen: the cards held, the page of them shown, the cards chosen to sell and the
/// outcome of the last sale.
/// </summary>
public class CardSellController : BasePanelController
{
	/// <summary>Cards shown on one page.</summary>
	private const int PAGE_CARD_NUM = 20;

	[SerializeField]
	private UILabel resultLabel;

	[SerializeField]
	private UILabel cardCountLabel;

	[SerializeField]
	private UILabel pageLabel;

	[SerializeField]
	private GameObject targetOption;

	[SerializeField]
	private GameObject materialOption;

	private int cardCount;

	private int page = 1;

	private int maxPage = 1;

	protected override void OpenPanel()
	{
		cardCount = GameManager.Instance.userData.userCard.Count;
		UpdateCardCountText(0);
		CheckMaxPageNum(0);
	}

	/// <summary>Shows the outcome of the sale; a sale adds its gold to the user's.</summary>
	public void UpdateSellCard(bool success, int gold)
	{
		if (success)
		{
			GameManager.Instance.userData.user.AddGold(gold);
			resultLabel.text = gold + "G で売却しました";
		}
		else
		{
			resultLabel.text = "売却できませんでした";
		}
	}

	/// <summary>Takes the sold cards off the count shown.</summary>
	public void UpdateCardCountText(int soldCount)
	{
		cardCount -= soldCount;
		cardCountLabel.text = "所持 " + cardCount + "枚";
	}

	/// <summary>Fits the page count to the cards held (UpdateCardCountText has taken off the sold ones), staying on the last page at most.</summary>
	public void CheckMaxPageNum(int soldCount)
	{
		maxPage = Mathf.Max(1, (cardCount + PAGE_CARD_NUM - 1) / PAGE_CARD_NUM);
		page = Mathf.Min(page, maxPage);
		pageLabel.text = page + "/" + maxPage;
	}

	/// <summary>Clears the chosen cards' view.</summary>
	public void ClearTargetOptionUI()
	{
		targetOption.SetActive(false);
	}

	/// <summary>Clears the view of what the chosen cards give.</summary>
	public void ClearMaterialOptionUI()
	{
		materialOption.SetActive(false);
	}
}
