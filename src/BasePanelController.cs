/*
 * Gives panels a fixed open and close sequence that subclasses fill in by overriding the empty
 * virtual hooks. Open ensures initialization, marks the shared game state StartOpen, runs
 * BeforeOpen, OpenPanel and AfterOpen in that order, then marks EndOpen and logs the current user
 * data and state. Close follows the same bracket with the close hooks.
 */
using com.solvedex.harvest;
using UnityEngine;

public class BasePanelController : CHTMonoBehaviour {
	/// <summary>
	/// Only read by InitedPanel; this class never sets it.
	/// </summary>
	protected bool inited = false;	// panelが初期化済みかどうか

	public void Open(){
		// Initialization happens before the StartOpen state change, so Init runs outside the open
		// bracket.
		this.InitedPanel ();
		GameManager.Instance.state.ChangePanelState (GameState.PanelState.StartOpen);
		this.BeforeOpen ();
		this.OpenPanel ();
		this.AfterOpen ();
		GameManager.Instance.state.ChangePanelState (GameState.PanelState.EndOpen);
		Log.Info ("[BasePanelController#Open]現在のメモリ上のUserData:" + GameManager.Instance.userData);
		Log.Info ("[BasePanelController#Open]現在のメモリ上のstate:" + GameManager.Instance.state);
	}

	/// <summary>
	/// Close never calls InitedPanel, so it does not trigger Init.
	/// </summary>
	public void Close(){
		GameManager.Instance.state.ChangePanelState (GameState.PanelState.StartClose);
		this.BeforeClose ();
		this.ClosePanel ();
		this.AfterClose ();
		GameManager.Instance.state.ChangePanelState (GameState.PanelState.EndClose);
		Log.Info ("[BasePanelController#Close]現在のメモリ上のUserData:" + GameManager.Instance.userData);
		Log.Info ("[BasePanelController#Close]現在のメモリ上のstate:" + GameManager.Instance.state);
	}

	/// <summary>
	/// Open関数のオーバーロード
	/// </summary>
	/// <param name="param">Parameter.</param>
	/// <typeparam name="P">The 1st type parameter.</typeparam>
	public void Open<P>( P param ){
		this.InitedPanel ();
		GameManager.Instance.state.ChangePanelState (GameState.PanelState.StartOpen);
		this.BeforeOpen ();
		// Only this step receives param; BeforeOpen and AfterOpen are the same parameterless hooks
		// used by the plain Open.
		this.OpenPanel (param);
		this.AfterOpen ();
		GameManager.Instance.state.ChangePanelState (GameState.PanelState.EndOpen);
		Log.Info ("現在のメモリ上のstate=" + GameManager.Instance.state);
		Log.Info ("現在のメモリ上のUserData=" + GameManager.Instance.userData);
	}

	/// <summary>
	/// パネルの初期化確認
	/// </summary>
	private void InitedPanel(){
		// While inited stays false, every Open call runs Init again.
		if (!this.inited) {
			this.Init ();
		} else {
			Log.Info ("panelは初期化済みです");
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	protected virtual void Init(){
		
	}

	/// <summary>
	/// パネル表示時の処理
	/// </summary>
	protected virtual void OpenPanel(){
		
	}

	/// <summary>
	/// パネル表示時の処理(Open関数のオーバーロード版に対応)
	/// </summary>
	/// <typeparam name="P">The 1st type parameter.</typeparam>
	protected virtual void OpenPanel<P>( P param ){

	}

	/// <summary>
	/// パネル非表示時の処理
	/// </summary>
	protected virtual void ClosePanel(){
		
	}

	/// <summary>
	/// パネルが表示される前の処理
	/// </summary>
	protected virtual void BeforeOpen(){
		
	}

	/// <summary>
	/// パネルが表示された後の処理
	/// </summary>
	protected virtual void AfterOpen(){
		
	}

	/// <summary>
	/// パネルが非表示化される前の処理
	/// </summary>
	protected virtual void BeforeClose(){
		
	}

	/// <summary>
	/// パネルが非表示化された後の処理
	/// </summary>
	protected virtual void AfterClose(){
		
	}
}
