/// <summary>
/// The game's sprite widget.
/// </summary>
public class CUISprite : UISprite
{
}
