/*
 * Tapping the gray screen hides the card-connect panel, but only while the parent's
 * AllMenuController reports it open.
 */
using UnityEngine;

public class GrayScreenTapForAllMenu : MonoBehaviour 
{
	private AllMenuController ctrl;
	
	// Use this for initialization
	void Start() 
	{
		ctrl = transform.parent.GetComponent< AllMenuController >();
	}
	
	void OnClick()
	{
		// カードキーを接続するなど、一部画面で使用しないので分岐する
		if( ctrl.IsOpenCardConnect() )
		{
			ctrl.Panel().HideCardConnect();
		}
	}
}
