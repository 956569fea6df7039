/// <summary>
/// Settings of the Live2D character code.
/// </summary>
public class LAppDefine
{
	public static bool DEBUG_LOG = false;
}
