/*
 * Creates and drives a CStandingCharacterUISprite bound to the UISprite on the controller's own
 * GameObject. The instance is initialized, loaded with the controller's name, ID, costume and job
 * rank, then initialized again. Release and OnRenderObject do nothing, so the sprite stays with
 * the scene.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////////
///
///	@file	CStandingCharacterUISpriteController.cs
///	@brief	UISpriteのスタンディングキャラクターコントローラー処理実装
///
///////////////////////////////////////////////////////////////////////////////////////////////
public class CStandingCharacterUISpriteController : LAppModelProxy
{	
	//メソッド
	#region メソッド

	//キャラクターのインスタンスを生成
	protected override LAppModel CreateCharacterInstance() 
	{
		//キャラクターのインスタンスを生成
		LAppModel introRet		= new CStandingCharacterUISprite();
		introRet.Initialize( this.CreateCharacterInstanceInitializeArgument() );
		introRet.LoadFromStreamingAssets( 
			this.CharacterName, 
			this.CharacterID, 
			this.Costume, 
			this.JobRank, 
			4);
		// A fresh argument is built for the second Initialize, after loading has run.
		introRet.Initialize( this.CreateCharacterInstanceInitializeArgument() );

		return introRet;
	}		
	
	//初期化引数生成
	protected override LAppModel.CLAppModelInitializeArgument CreateCharacterInstanceInitializeArgument(LAppModelProxy in_controller)
	{
		return new CStanding2DResourceTypeCharacter<UISprite>.CCStanding2DResourceTypeCharacterInitializeArgument(
			in_controller,
			GameObjectUtil.GetComp<UISprite>( this.gameObject )
			);
	}

	//リソースの解放
	public override void Release()
	{
		//解放処理は何もしない、存在はすでに位置づけられているため
	}		

	//描画後の処理
	protected override void OnRenderObject()
	{
		//描画しない
	}

	//更新処理
	protected override void Update() 
	{
		if( this.IsExist<LAppModel>( this.model ) )
		{
			// CheckModel runs first each frame, so a sprite that lost its texture gets the default
			// one before Update.
			this.model.CheckModel();
			this.model.Update();
		}
	}

	#endregion //メソッド
}
