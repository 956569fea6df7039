using UnityEngine;

/// <summary>
/// A medal of the stage select: its sprite is spriteHead plus the rank, or "medal_none" for 0.
/// </summary>
public class MedalData : MonoBehaviour
{
	[SerializeField]
	private string spriteHead = "medal_";

	public void SetMedalRank(int rank)
	{
		GetComponent<UISprite>().spriteName = rank > 0 ? spriteHead + rank : "medal_none";
	}
}
