namespace api.response.data
{
	/// <summary>
	/// The user's stamina when the stage started.
	/// </summary>
	public class Energy
	{
	}
}
