/*
 * Declares no members, so an instance carries no data.
 */
namespace api.response.data
{
	public class MSkill
	{
	}
}
