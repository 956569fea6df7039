using System.Collections;
using UnityEngine;

/// <summary>
/// The home screen: reached by the login, it opens the login bonus, and closes it when its sequence
/// has moved the state on. Its button groups: the menu and the news open over a gray screen, one at
/// a time, and the character takes no touches while one is open.
/// </summary>
public class HomeController : CHTMonoBehaviour
{
	public GameObject menuBtnGrp;

	public GameObject newsBtnGrp;

	public GameObject grayScreen;

	private IEnumerator Start()
	{
		GameState state = SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state;
		if (state.state != GameState.State.Title)
		{
			yield break;
		}
		SingletonMonoBehaviour<PanelManager>.Instance.Open<LoginBonusController>();
		while (state.state == GameState.State.Title)
		{
			yield return null;
		}
		SingletonMonoBehaviour<PanelManager>.Instance.Close<LoginBonusController>();
	}

	public void OnClickMenu()
	{
		Show(menuBtnGrp, HomeInputManager.Button.Menu);
	}

	public void OnClickNews()
	{
		Show(newsBtnGrp, HomeInputManager.Button.News);
	}

	public void HideMenuBtnGrp()
	{
		Hide(menuBtnGrp);
	}

	public void HideNewsBtnGrp()
	{
		Hide(newsBtnGrp);
	}

	private void Show(GameObject group, HomeInputManager.Button button)
	{
		if (SingletonMonoBehaviour<HomeInputManager>.Instance.currentOpeningBtn != HomeInputManager.Button.None)
		{
			return;
		}
		group.SetActive(true);
		grayScreen.SetActive(true);
		SingletonMonoBehaviour<HomeInputManager>.Instance.currentOpeningBtn = button;
		SingletonMonoBehaviour<CharacterManager>.Instance.SetEnableTouch(false);
	}

	private void Hide(GameObject group)
	{
		group.SetActive(false);
		grayScreen.SetActive(false);
		SingletonMonoBehaviour<HomeInputManager>.Instance.currentOpeningBtn = HomeInputManager.Button.None;
		SingletonMonoBehaviour<CharacterManager>.Instance.SetEnableTouch(true);
	}
}
