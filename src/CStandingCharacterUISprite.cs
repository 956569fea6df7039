/*
 * Drives a standing character drawn as a UISprite, where each motion name is a sprite name.
 * StartMotion asks AssetBundleManager to switch the sprite from the bundle named in
 * m_messages[beforeMotionNo] unless that sprite is already shown. CheckModel falls back to
 * SetDefaultResource whenever the sprite has no texture.
 */
using live2d;
using System;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////////
///
///	@file	CStandingCharacterUISprite.cs
///	@brief	UISpriteのスタンディングキャラクター処理実装
///
///////////////////////////////////////////////////////////////////////////////////////////////
public class CStandingCharacterUISprite : CStanding2DResourceTypeCharacter<UISprite>
{
	//コンストラクタ
	public CStandingCharacterUISprite()
	{
		waitExecute		= 0.0f;
	}																
	   
	//Unity用関数:Modelの正規性チェック
	public override bool CheckModel()
	{
		//既に存在しているかどうか
		if( !this.IsExistUnityObject( m_resource ) )
		{
			return false;
		}
		//データが有るかどうか
		if( !this.IsExistUnityObject( m_resource.mainTexture ) )
		{
			//代入する
			this.SetDefaultResource();
		}		
		// True only if the sprite has a texture, either already or after the fallback.
		return this.IsExistUnityObject( m_resource.mainTexture );
	}
	
	//リソースセット
	protected override void StartMotion(AMotion in_motion, CHTObject in_argument)
	{
		LAppModel.CStandingCharacterObjectStartMotionArgument introArg	= (LAppModel.CStandingCharacterObjectStartMotionArgument)in_argument;
		if( LAppDefine.DEBUG_LOG )
		{
			Debug.Log("Start motion : " + introArg.GetMotionName());
		}

		//同じモーションの時は呼ばない
		if( introArg.GetMotionName() != m_resource.spriteName )
		{
			SingletonMonoBehaviour<AssetBundleManager>.Instance.SetSprite( 
				m_messages[beforeMotionNo].assetbundle_name, 1, string.Empty, 
				m_resource, introArg.GetMotionName() );
		}
	}

	//リソースが存在するか
	protected override bool IsExistResource()
	{
		return this.IsExistUnityObject( m_resource );
	}

	//リソースの名前取得
	protected override string GetNowResourceName()
	{
		//読み込めていないなら
		if( !this.IsExistResource() )
		{
			return null;
		}
		return m_resource.spriteName;
	}

	//リソースセット
	protected override bool SetResource(CHTObject in_argument)
	{	
		LAppModel.CStandingCharacterObjectStartMotionArgument introArg	= (LAppModel.CStandingCharacterObjectStartMotionArgument)in_argument;

		//エディター上動作の確認
		if( Application.loadedLevelName != "ProfileScene" && Application.loadedLevelName != "FriendScene" )
		{
			SingletonMonoBehaviour<AssetBundleManager>.Instance.SetSprite( 
				m_messages[beforeMotionNo].assetbundle_name, 1, string.Empty, 
				m_resource, introArg.GetMotionName() );
		}	
		else
		{
			UnityEngine.Object obj = Resources.Load("Textures/Characters/ch0" + (1+charaID));
		}			
		// False comes back on both branches.
		return false;
	}	
}
