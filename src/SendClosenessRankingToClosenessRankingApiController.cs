/// <summary>
/// Handoff to the closeness ranking API: the round to get, and whom to tell (none: the scene load).
/// </summary>
public class SendClosenessRankingToClosenessRankingApiController : IMemoryData
{
	public int rankingID;
	public Callback callback;
}
