/*
 * Finds the resource-recovery and data-transfer buttons of the title screen by absolute path, then
 * turns their Button components on or off together. Init must run before EnableButtonInTitle.
 */
using UnityEngine;

using com.solvedex.harvest;
using com.solvedex.harvest.ui;

public class TitleInputHandler : MonoBehaviour 
{
	// ボタン
	private GameObject goBtnRecoveryResource;				// リソース修復ボタンのゲームオブジェクト
	private GameObject goBtnDataTransfer;					// データ引継ぎボタンのゲームオブジェクト
	private Button btnRecoveryResource;
	private Button btnDataTransfer;
	private bool currentActive;								// 現在ボタンイベント有効か否か

	public void Init()
	{
		// ボタン参照取得
		goBtnRecoveryResource 	= GameObject.Find( "/UI Root/TitlePanel/TitleComponent/BtnRecoveryResource" );
		goBtnDataTransfer		= GameObject.Find( "/UI Root/TitlePanel/TitleComponent/BtnDataTransfer" );

		if( goBtnRecoveryResource != null )
		{
			btnRecoveryResource = goBtnRecoveryResource.GetComponent< Button >();
		}

		if( goBtnDataTransfer != null )
		{
			btnDataTransfer = goBtnDataTransfer.GetComponent< Button >();
		}
	}

	/// <summary>
	/// タイトル画面内でのボタンイベント有効設定
	/// </summary>
	/// <param name="active">true=ON false=OFF</param>
	public void EnableButtonInTitle( bool active )
	{
		// currentActive starts false, so a first call with false returns at once without touching
		// the buttons.
		if( currentActive == active )
		{
			return;
		}

		// If either button was not found, nothing changes and currentActive keeps its old value,
		// so a later call tries again.
		if( btnRecoveryResource != null && btnDataTransfer != null )
		{
			btnRecoveryResource.enabled = active;
			btnDataTransfer.enabled		= active;
			currentActive = active;

			Log.Info( "タイトル画面の[データ引き継ぎ]ボタンと[リソース修復]ボタンを押下可能=" + active , Log.ERichTextColor.normal );
		}
	}
}
