/// <summary>
/// The evolve screen's handoff to CardEvolveApiController: the card to evolve and what to call once
/// the result is stored.
/// </summary>
public class EvolveToEvolveApiController : SendToCardEvolveCheck
{
}
