using System.Collections.Generic;
using api.response.data;

/// <summary>
/// Makes the login bonus pages from the startup reply's login_bonus: one page a bonus, at most three.
/// </summary>
public static class LoginBonusAdaptar
{
	/// <summary>The pages; null when no bonus runs today.</summary>
	public static LoginBonusDataList Execute()
	{
		List<LoginBonu> bonuses = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseStartupParams>().login_bonus;
		if (bonuses == null || bonuses.Count == 0)
		{
			return null;
		}
		LoginBonusDataList list = new LoginBonusDataList();
		list.InitializeThisAndChildren();
		for (int i = 0; i < bonuses.Count && i < list.loginBonus.Length; i++)
		{
			LoginBonusData page = list.loginBonus[i];
			page.enable = true;
			page.currentDay = bonuses[i].current_day;
			for (int j = 0; bonuses[i].bonus_item != null && j < bonuses[i].bonus_item.Count && j < page.bonusItem.Length; j++)
			{
				page.bonusItem[j].id = bonuses[i].bonus_item[j].item_id;
				page.bonusItem[j].count = bonuses[i].bonus_item[j].num;
			}
		}
		return list;
	}
}
