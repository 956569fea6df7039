/*
 * A character the user owns, with the costume it wears and every costume it holds.
 */
using System.Collections.Generic;

namespace api.response.data
{
	public class UserCharacter
	{
		public int character_id { get; set; }

		public string character_name { get; set; }

		public int costume_id { get; set; }

		public List<UserCostume> have_costume_ids { get; set; }
	}
}
