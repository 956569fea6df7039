/*
 * A leader skill's id and text, as response data.
 */
namespace api.response.data
{
	public class LeaderSkill
	{
		public int leader_skill_id { get; set; }
		public string leader_skill_text { get; set; }
	}
}
