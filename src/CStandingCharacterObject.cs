/*
 * Holds a GameObject and offers virtual placeholders for a standing character's loading, drawing,
 * motion, expression, voice and touch handling. Each placeholder only reports that it was not
 * overridden and returns a fixed default such as false, 0, null or an empty Bounds. The reporting
 * is done by the static CalledNonOverrideFunction, which CStandingCharacter also reaches through a
 * static import: a GameObject carrying a UISprite or CUISprite passes silently with true, and any
 * other gets a warning naming the class, method and object, after which the call returns false.
 * Arguments to the placeholders are never read.
 */
using UnityEngine;
using System;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////////////////////////////////////////
///
///	@file	CStandingCharacterObject.cs
///	@brief	スタンディングのキャラクタークラスの実装
///
///////////////////////////////////////////////////////////////////////////////////////////////
public class CStandingCharacterObject
{
	//メソッド
	#region メソッド

	//コンストラクタ
	public CStandingCharacterObject( GameObject in_gameObject, LAppModelProxy p)
	{
		// Only the GameObject is kept, for naming the object in warnings and checking its
		// components; the proxy argument is not stored.
		gameObject = in_gameObject;
	}	//コンストラクタ

	//アイドルモーションの設定
	public virtual void SetSpecificIdleId(int value)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "SetSpecificIdleId");
	}	//アイドルモーションの設定

	//誕生日設定
	public virtual void SetBirthday(DateTime value)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "SetBirthday");
	}	//誕生日設定

	//Info表示フラグ
	public virtual void SetEnableInfo(bool value)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "SetEnableInfo");
	}	//Info表示フラグ

	//イベント
	public virtual void SetEnableEvent(bool value)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "SetEnableEvent");
	}	//イベント

	//カメラ追従
	public virtual void SetEnableTarget(bool value)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "SetEnableTarget");
	}	//カメラ追従

	//テクスチャ数取得
	public virtual int GetTextureCount()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "GetTextureCount");
		// Zero textures is reported until a subclass overrides this.
		return 0;
	}	//テクスチャ数取得

	//モデルの読み込み
	public virtual void LoadFromStreamingAssets(string name, int chara_id, int cloth_id, int job_rank)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "LoadFromStreamingAssets");
	}	//モデルの読み込み

	//モデルの読み込み
	public virtual void LoadFromStreamingAssets(string dir,string filename)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "LoadFromStreamingAssets");
	}	//モデルの読み込み

	//読込＆初期化
	public virtual void Init(string modelJson)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "Init");
	}	//読込＆初期化

	//描画前更新
	public virtual void Update()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "Update");
	}	//描画前更新

	//描画
	public virtual void Draw()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "Draw");
	}	//描画

	//当たり判定描画用関数
	public virtual void DrawHitArea()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "DrawHitArea");
	}	//当たり判定描画用関数

	//ランダム再生
	public virtual void StartRandomMotion(string name, int priority)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "StartRandomMotion");
	}	//ランダム再生

	//モーション再生
	public virtual void StartMotion(string group,int no, int priority)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "StartMotion");
	}	//モーション再生

	//ボイス再生
	public virtual void StartVoice(AudioClip acVoice)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "StartVoice");
	}	//ボイス再生

	//表情切り替え
	public virtual void SetExpression(string name)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "SetExpression");
	}	//表情切り替え

	//表情切り替え
	public virtual void SetExpression(int no)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "SetExpression");
	}	//表情切り替え

	//当たり判定
	public virtual bool HitTest(string id,float testX, float testY)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "HitTest");
		return false;
	}	//当たり判定

	//Live2DModelUnity取得
	public virtual live2d.Live2DModelUnity GetLive2DModelUnity()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "Live2DModelUnity");
		// The warning labels this call Live2DModelUnity rather than by the method's own name.
		return null;
	}	//Live2DModelUnity取得

	//Live2D用Boundsを返す
	public virtual Bounds GetBounds()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "GetBounds");
		// A default Bounds has a zero centre and zero size, so callers see an empty area.
		return new Bounds();
	}	//Live2D用Boundsを返す

	//フリックされた時の挙動
	public virtual void FlickEvent(float x, float y)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "FlickEvent");
	}	//フリックされた時の挙動

	//タップされた時の挙動
	public virtual bool TapEvent(float x, float y)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "TapEvent");
		// False tells callers the tap was not handled.
		return false;
	}	//タップされた時の挙動

	//シェイクされた時の挙動
	public virtual void ShakeEvent()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "ShakeEvent");
	}		//シェイクされた時の挙動

	//Touch開始
	internal virtual void TouchesBegan( Vector3 inputPos ) 
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "TouchesBegan");
	}		//Touch開始

	//Touch中
	internal virtual void TouchesMoved( Vector3 inputPos ) 
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "TouchesMoved");
	}		//Touch中

	//Touch終了
	internal virtual void TouchesEnded( Vector3 inputPos ) {	
		// The warning names this call XXX, and that is what appears in the log for a touch end
		// that is not overridden.
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacterObject", "XXX");
	}		//Touch終了

	/// <summary>
	/// Returns true when the GameObject has a UISprite or CUISprite, and false after logging
	/// otherwise. in_gameObject must not be null, since its components and name are read. The class
	/// and method names default to null and are handed to Log.CreateCalledFunctionName unchanged.
	/// </summary>
	public static bool CalledNonOverrideFunction(GameObject in_gameObject, string in_className = null, string in_functionName = null)
	{
		// A sprite component on the object marks it as one where placeholder calls are expected,
		// so nothing is logged.
		if( (in_gameObject.GetComponent<UISprite>() == null) &&
			(in_gameObject.GetComponent<CUISprite>() == null) )
		{
			string functionName = Log.CreateCalledFunctionName( in_className, in_functionName);
			if( !string.IsNullOrEmpty(functionName) )
			{
				// The space separates the formatted name from the object name only when the
				// formatter produced text.
				functionName += " ";
			}
			// Example: for an object named Chara the tail reads "Chara Called. This Function Is
			// Non-Override." followed by a new line and "[Object] : Chara".
			functionName += in_gameObject.name+" Called. This Function Is Non-Override.\n" + "[Object] : " + in_gameObject.name;
			Log.Warn(functionName, Log.ERichTextColor.normal);
			return false;
		}	
		return true;
	}

	#endregion //メソッド

	//メンバ変数
	#region メンバ変数

	private GameObject gameObject;
	#endregion //メンバ変数
}
