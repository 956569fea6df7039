/*
 * Drives a standing character drawn as a UITexture, where each motion name is a texture name.
 * StartMotion reloads through SetResource only outside ProfileScene, and only when the texture is
 * missing or has a different name. SetResource takes the texture from an asset bundle in most
 * scenes, but from Resources in ProfileScene and FriendScene. CheckModel falls back to
 * SetDefaultResource when no texture is set.
 */
using live2d;
using System;
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////////
///
///	@file	CStandingUITextureCharacter.cs
///	@brief	UITextureのスタンディングキャラクター処理実装
///
///////////////////////////////////////////////////////////////////////////////////////////////
public class CStandingUITextureCharacter : CStanding2DResourceTypeCharacter<UITexture>
{
	//コンストラクタ
	public CStandingUITextureCharacter()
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

		//エディター上等の通常動作ではないなら
		if( (Application.loadedLevelName != "ProfileScene") && this.IsExistUnityObject( m_resource ) )
		{
			//マテリアルが存在しているかどうか
			if( this.IsExistUnityObject( m_resource.mainTexture ) )
			{
				//同じモーションの時は呼ばない
				if( introArg.GetMotionName() != m_resource.mainTexture.name )
				{
					this.SetResource( introArg );
				}
			}
			else
			{
				this.SetResource( introArg );
			}
		}
	}
	
	//リソースが存在するか
	protected override bool IsExistResource()
	{
		// Both the component and a texture are required, so a component with no texture reads as
		// missing.
		return this.IsExistUnityObject( m_resource ) && this.IsExistUnityObject( m_resource.mainTexture );
	}

	//リソースの名前取得
	protected override string GetNowResourceName()
	{
		//読み込めていないなら
		if( !this.IsExistResource() )
		{
			return null;
		}
		return m_resource.mainTexture.name;
	}
	
	//リソースセット
	protected override bool SetResource(CHTObject in_argument)
	{	
		LAppModel.CStandingCharacterObjectStartMotionArgument introArg	= (LAppModel.CStandingCharacterObjectStartMotionArgument)in_argument;

		//エディター上等の通常動作ではないなら
		if( Application.loadedLevelName != "ProfileScene" && Application.loadedLevelName != "FriendScene" )
		{			
			SingletonMonoBehaviour<AssetBundleManager>.Instance.SetTexture( 
				m_messages[beforeMotionNo].assetbundle_name,
				m_messages[beforeMotionNo].version,
				m_resource,
				introArg.GetMotionName() );
		}
		else
		{			
			// 1+charaID-1 equals charaID: charaID 1 gives Textures/Characters/ch01, and charaID 12
			// gives ch012.
			UnityEngine.Object obj = Resources.Load("Textures/Characters/ch0" + (1+charaID-1));
			
			// A missing asset, or one that is not a Texture, leaves mainTexture null here.
			this.m_resource.mainTexture = obj as Texture;
		}			
		// False is returned on both branches.
		return false;
	}	
}
