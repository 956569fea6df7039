using System.Collections.Generic;
using api.response.data.common;

/// <summary>
/// The cards and items a reply gives the user, for CommonUtil.UpdatePresentData.
/// </summary>
public class PresentResult
{
	public List<CardData> card_data;

	public List<ItemList> item_list;
}
