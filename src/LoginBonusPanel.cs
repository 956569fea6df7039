using UnityEngine;

/// <summary>
/// The login bonus view: one page at a time with its day and three items, the button to go on, and
/// the black sheet over it while pages change or content downloads.
/// </summary>
public class LoginBonusPanel : BasePanel
{
	public UILabel day;

	public GameObject[] items;

	public UIButton next;

	public UISprite spriteBlack;

	private LoginBonusController ctrl;

	private int sort;

	public override void Init(BasePanelController controller)
	{
		ctrl = (LoginBonusController)controller;
		CallbackUtil.SetButtonCallBack(next, ctrl.OnClickLoginButton);
	}

	/// <summary>Shows the current page: its day, and each item's icon and count (an item of count 0 is hidden).</summary>
	public void SetPanelData()
	{
		LoginBonusData page = ctrl.GetData().loginBonus[sort];
		day.text = page.currentDay + "日目";
		for (int i = 0; i < items.Length; i++)
		{
			BonusItem item = page.bonusItem[i];
			items[i].SetActive(item.count > 0);
			GameObjectUtil.GetComp<UISprite>(GameObjectUtil.GetChild(items[i], "Icon")).spriteName = "itemthum_" + item.id;
			GameObjectUtil.GetComp<UILabel>(GameObjectUtil.GetChild(items[i], "Count")).text = "×" + item.count;
		}
	}

	/// <summary>The page shown.</summary>
	public int GetSort()
	{
		return sort;
	}

	public void SetSort(int value)
	{
		sort = value;
	}

	public void SetSpriteBlackAlpha(float alpha)
	{
		spriteBlack.alpha = alpha;
	}
}
