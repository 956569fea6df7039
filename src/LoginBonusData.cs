/// <summary>
/// One page of the login bonus panel: whether it is shown, its day and its items.
/// </summary>
public class LoginBonusData
{
	public bool enable;

	public int currentDay;

	public BonusItem[] bonusItem;

	public bool InitializeThisAndChildren()
	{
		bonusItem = new BonusItem[LoginBonusController.LOGIN_BONUS_NUM];
		for (int i = 0; i < bonusItem.Length; i++)
		{
			bonusItem[i] = new BonusItem();
		}
		return true;
	}
}
