using UnityEngine;

/// <summary>
/// The list of all menus, with the card connect view over it.
/// </summary>
public class AllMenuPanel : MonoBehaviour
{
	public GameObject cardConnect;

	public void ShowCardConnect()
	{
		cardConnect.SetActive(true);
	}

	public void HideCardConnect()
	{
		cardConnect.SetActive(false);
	}
}
