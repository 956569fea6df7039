/// <summary>
/// The character detail panel (CharactorDetailPanel).
/// </summary>
public class CharacterDetailController : BasePanelController
{
}
