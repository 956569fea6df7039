/*
 * Creates and drives a CStandingUITextureCharacter bound to the UITexture on the controller's own
 * GameObject. It initializes the instance, loads it with the controller's name, ID, costume and
 * job rank, and initializes it again. Release and OnRenderObject do nothing, leaving the texture
 * with the scene.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////////
///
///	@file	CStandingUITextureCharacterController.cs
///	@brief	UITextureのスタンディングキャラクターコントローラー処理実装
///
///////////////////////////////////////////////////////////////////////////////////////////////
public class CStandingUITextureCharacterController : LAppModelProxy
{	
	//メソッド
	#region メソッド

	//キャラクターのインスタンスを生成
	protected override LAppModel CreateCharacterInstance() 
	{
		//キャラクターのインスタンスを生成
		LAppModel introRet		= new CStandingUITextureCharacter();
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
		return new CStanding2DResourceTypeCharacter<UITexture>.CCStanding2DResourceTypeCharacterInitializeArgument(
			in_controller,
			GameObjectUtil.GetComp<UITexture>( this.gameObject )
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
			// Unlike the sprite controller, CheckModel is not called here, so a missing texture is
			// not replaced by the default each frame.
			this.model.Update();
		}
	}

	#endregion //メソッド
}
