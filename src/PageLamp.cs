using UnityEngine;

/// <summary>
/// One lamp of a PageLampParent: its sprite shows whether its page is the chosen one.
/// </summary>
public class PageLamp : MonoBehaviour
{
	[SerializeField]
	private string onSpriteName = "pagelamp_on";

	[SerializeField]
	private string offSpriteName = "pagelamp_off";

	public void SetData(int index, bool lit)
	{
		SetLamp(lit);
	}

	public void SetLamp(bool lit)
	{
		GetComponent<UISprite>().spriteName = lit ? onSpriteName : offSpriteName;
	}
}
