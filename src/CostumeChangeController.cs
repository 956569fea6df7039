/// <summary>
/// The costume change panel (CostumeChangePanel).
/// </summary>
public class CostumeChangeController : BasePanelController
{
}
