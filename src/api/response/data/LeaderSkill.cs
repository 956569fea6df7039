namespace api.response.data
{
	public class LeaderSkill
	{
	}
}
