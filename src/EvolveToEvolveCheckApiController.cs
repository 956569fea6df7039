/// <summary>
/// The evolve screen's handoff to CardEvolveCheckApiController: the card to preview and what to
/// call once the preview is stored.
/// </summary>
public class EvolveToEvolveCheckApiController : SendToCardEvolveCheck
{
}
