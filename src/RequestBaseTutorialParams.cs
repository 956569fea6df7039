/// <summary>
/// A request that the tutorial can send too: it carries the tutorial's step.
/// </summary>
public class RequestBaseTutorialParams : BaseRequestParams
{
	public int tutorial_step { get; set; }

	public RequestBaseTutorialParams() : base()
	{
	}
}
