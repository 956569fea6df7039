/*
 * Tapping the gray screen hides whichever home button group HomeInputManager reports as open, Menu
 * or News, through the parent's HomeController; any other value does nothing.
 */
using UnityEngine;

using com.solvedex.harvest;

public class GrayScreenTap : MonoBehaviour 
{
	private HomeController ctrl;
	
	// Use this for initialization
	void Start() 
	{
		ctrl = transform.parent.GetComponent< HomeController >();
	}

	void OnClick()
	{
		// 開いているボタングループごとに、Hideする
		switch( SingletonMonoBehaviour< HomeInputManager >.Instance.currentOpeningBtn )
		{
			case HomeInputManager.Button.Menu:
				ctrl.HideMenuBtnGrp();
				break;

			case HomeInputManager.Button.News:
				ctrl.HideNewsBtnGrp();
				break;
		}
	}
}
