/*
 * Shows a speech bubble whose text appears one character at a time. PlayMessage or
 * ForcePlayMessage store the text, clear the label, enable the background and raise m_isPlaying.
 * Update then adds frame time to a single timer and reveals one more character each time the timer
 * passes MSG_INTERVAL, resetting it; once every character is shown, the same timer counts the wait
 * against m_timeFromAllAppear before stopping. Storing text, starting and per-frame updates run
 * only while the loaded scene is HomeScene, and the label and background are found lazily as
 * children named LabelMsg and TextureMsg and then cached.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////////
///
///	@file	CStandingCharacterMessageWindow.cs
///	@brief	スタンディング上での吹き出しウィンドウ表示処理実装
///
///////////////////////////////////////////////////////////////////////////////////////////////
public class CStandingCharacterMessageWindow : CHTMonoBehaviour
{
	//メソッド
	#region メソッド

	//初期化
	private void Start()
	{
		m_isPlaying = false;

		this.InitializeChildren();	//子供達をすべて無効化

		m_isPlaying = false;
	}

	//子供の初期化
	public bool InitializeChildren()
	{
		// The label is handled first; if it cannot be found, the background is left in whatever
		// state it had.
		if( !this.InitializeChildLabel() )
		{
			return false;
		}

		return this.InitializeChildBackground();
	}

	//子供のラベルの初期化
	public bool InitializeChildLabel()
	{
		if( this.AcquireChildLabelComponent() )
		{
			//ラベルをすべて空にする
			m_childLabel.text			= string.Empty;
			// Zeroing the timer and the count makes the next reveal start from the first
			// character.
			m_timeFromFrontAppear		= 0.0f;
			m_appearMessageLength		= 0;
			return true;
		}
		return false;
	}

	//子供の背景を初期化
	public bool InitializeChildBackground()
	{
		if( this.AcquireChildBackgroundComponent() )
		{
			this.SetBackgroundActive( false );
			return true;
		}
		return false;
	}

	//更新
	private void Update()
	{
		// In any other scene Update does nothing, so a running bubble freezes rather than
		// finishing.
		if( Application.loadedLevelName == "HomeScene" )
		{
			//子供のラベルが Null でなくなるまで
			if( this.AcquireChildLabelComponent() )
			{
				//再生中なら
				if( m_isPlaying == true )
				{
					//経過時間更新
					m_timeFromFrontAppear	+= Time.deltaTime;

					//表示されているメッセージの文字数より表示したい文字数が多いなら
					if( m_appearMessageLength < m_fullMessage.Length )
					{
						//次の文字を表示するまでの時間を経過しているなら
						if( MSG_INTERVAL <= m_timeFromFrontAppear )
						{
							// At most one character is added per frame. Example: with MSG_INTERVAL
							// 0.1 and frames of about 0.0167 seconds, a character appears roughly
							// every sixth frame, so a 10-character text takes about a second
							// before the wait begins.
							this.UpdateChildLabelMessage( m_appearMessageLength+1 );
						}
					}
					//表示されているメッセージの文字数が全部なら
					else
					{
						//全表示した後待機時間を満たしているなら
						if( m_timeFromAllAppear <= m_timeFromFrontAppear )
						{
							//再生停止
							m_isPlaying	= false;
						}
					}
				}

				//再生していなくて、自動で表示が消えるなら
				if( (m_isPlaying == false) && m_autoInvisible )
				{
					//初期化
					this.InitializeChildren();
				}
			}
			else
			{
				//再生中であるなら
				if( m_isPlaying == true )
				{
					//強制的に表示終了
					this.ForceFinish();
				}
			}
		}
	}

	//文字を子供のテキスト更新
	public bool UpdateChildLabelMessage( int in_appearLength )
	{
		//文字表示
		m_childLabel.text			= m_fullMessage.Substring( 0, in_appearLength );
		// in_appearLength must lie between 0 and the message length, or Substring throws; the
		// count is read back from the label.
		m_appearMessageLength		= m_childLabel.text.Length;
		// Resetting here makes each character wait a full interval and, after the last character,
		// starts the wait that is measured against m_timeFromAllAppear.
		m_timeFromFrontAppear		= 0.0f;
		return true;
	}

	//吹き出し表示
	protected bool PlayMessage()
	{
		//再生中ではないなら
		//エディタ上での設定が自動で表示が消えるなら
		if( (m_isPlaying == false) || m_autoInvisible )
		{
			// Runs when idle, or at any time when auto-invisible is set, in which case a running
			// message restarts from its first character.
			this.ForcePlayMessage();
		}
		return false;	//再生命令は出しているが、本当に再生されたかどうかは定かではない
	}

	//吹き出し表示: 文字を読み込む
	public bool PlayMessage( string in_message )
	{
		this.SetMesaage( in_message );
		return this.PlayMessage();
	}

	//強制的に吹き出し表示
	protected bool ForcePlayMessage()
	{
		if( Application.loadedLevelName == "HomeScene" )
		{
			//初期化
			if( this.InitializeChildLabel() == false )
			{
				return false;
			}

			if( this.AcquireChildBackgroundComponent() == false )
			{
				return false;
			}
			// The background is shown only after the label has been cleared and both children
			// found; a missing child leaves m_isPlaying unchanged.
			this.SetBackgroundActive( true );

			//再生中にする
			m_isPlaying	= true;
			return true;
		}  
		return false;
	}

	//強制的に吹き出し表示: 文字を読み込む
	public bool ForcePlayMessage( string in_message )
	{
		this.SetMesaage( in_message );
		return this.ForcePlayMessage();
	}

	//吹き出し表示停止
	public bool StopMessage()
	{
		//再生中にしない
		m_isPlaying	= false;

		// Only the flag drops, so with auto-invisible off the partly shown text and the background
		// stay on screen.
		return true;
	}

	//強制的に吹き出し表示停止
	public bool ForceFinish()
	{
		//再生中にしない
		m_isPlaying	= false;

		//初期化
		return this.InitializeChildren();
	}

	//一気にメッセージ表示
	public bool AppearAllMessage()
	{
		//メッセージ文字数分を表示して終了
		return this.UpdateChildLabelMessage( m_fullMessage.Length );
	}
	
	//ゲッター
	public bool IsPlaying()
	{
		return m_isPlaying;
	}

	//子オブジェクト取得
	protected bool AcquireChildLabelComponent()
	{
		//既に存在すれば
		if( this.IsExistUnityObject( m_childLabel ) )
		{
			return true;
		}

		GameObject labelGameObj	= GameObjectUtil.GetChild( this.gameObject, "LabelMsg", true );
		if( !IsExistUnityObject( labelGameObj ) )
		{
			return false;
		}	
		// A child without a UILabel leaves m_childLabel empty, so the search repeats on the next
		// call.
		m_childLabel				= GameObjectUtil.GetComp<UILabel>( labelGameObj );
		return this.IsExistUnityObject( m_childLabel );
	}			

	//子オブジェクト取得
	protected bool AcquireChildBackgroundComponent()
	{
		//既に存在すれば
		if( this.IsExistUnityObject( m_childBackground ) )
		{
			return true;
		}

		GameObject groundGameObj	= GameObjectUtil.GetChild( this.gameObject, "TextureMsg", true );
		if( !IsExistUnityObject( groundGameObj ) )
		{
			return false;
		}	
		m_childBackground			= GameObjectUtil.GetComp<UITexture>( groundGameObj );
		return this.IsExistUnityObject( m_childBackground );
	}	

	//セッター
	protected void SetMesaage( string value )	
	{
		// Text sent outside HomeScene is dropped, and m_fullMessage keeps its old value.
		if( Application.loadedLevelName == "HomeScene" )
		{
			//改行コードを変換して格納
			m_fullMessage = StringUtil.ConvertNewLine( value );
		}		
	}	 

	//セッター
	protected bool SetBackgroundActive( bool value )	
	{
		//失敗したなら
		if( !this.AcquireChildBackgroundComponent() )
		{
			return false;
		}	
		// Only the texture component is toggled; its GameObject stays active.
		m_childBackground.enabled	= value;
		return true;
	}	

	//セッター
	public bool SetAutoInvisibleFlag( bool in_autoinvisible )	
	{
		m_autoInvisible		= in_autoinvisible;
		return true;
	}

	#endregion //メソッド

	//メンバ変数
	#region メンバ変数

	float m_timeFromFrontAppear		= 0.0f;						//初めの文字が表示されてから経過した時間
	int m_appearMessageLength		= 0;						//表示されているメッセージの文字数

	[SerializeField]
	public float MSG_INTERVAL		= 0.1f;						//次の文字が表示されるまでの時間
	[SerializeField]
	private bool m_autoInvisible	= true;						//自動で表示を消す

	[SerializeField]
	private float m_timeFromAllAppear	= 1.0f;					//表示したみたい文字数分の文字が表示された後待機させる時間

	private UILabel m_childLabel		= null;					//子供
	private UITexture m_childBackground		= null;				//背景
	private string m_fullMessage		= string.Empty;			//表示しようとしているメッセージ
	private bool m_isPlaying			= false;				//メッセージ再生中であるか

	#endregion メンバ変数
}
