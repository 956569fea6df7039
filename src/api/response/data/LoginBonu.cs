using System.Collections.Generic;

namespace api.response.data
{
	/// <summary>A login bonus running today: its day and the items of that day and the next ones.</summary>
	public class LoginBonu
	{
		public int current_day { get; set; }

		public List<LoginBonusItem> bonus_item { get; set; }
	}
}
