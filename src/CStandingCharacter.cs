/*
 * Provides a base component for a standing character whose virtual members are placeholders meant
 * to be overridden. Each member only passes its own GameObject, a class name and a method name to
 * CalledNonOverrideFunction, which it reaches through the static import of
 * CStandingCharacterObject. That call logs a warning unless the GameObject carries a UISprite or
 * CUISprite. Arguments are never read, and members with a result return a fixed default, so a
 * subclass must override whatever it needs.
 */
using UnityEngine;
using System;
using live2d;
using live2d.framework;
using static CStandingCharacterObject;

public class CStandingCharacter : CHTMonoBehaviour {

	//リソース読み込みの処理
	#region リソース読み込みの処理

	//ログインボイス再生解除
	public virtual bool UnlockPlayLoginVoice() {
		// Returns the check's own result: true when the GameObject has a UISprite or CUISprite,
		// otherwise false after the warning.
		return CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "UnlockPlayLoginVoice");
	}

	//ログインボイスを鳴らすかどうか
	public virtual bool ShouldPlayVoice() {
		// Follows the same result rule as UnlockPlayLoginVoice, but the warning names this call
		// IsPlayLoginVoice, so search logs for that name.
		return CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "IsPlayLoginVoice");
	}

	//アイドルモーションの設定
	public virtual void SetSpecificIdleId(int value) {
		CalledNonOverrideFunction(this.gameObject, "CStandingCharacter", "SetSpecificIdleId");
	}

	//モーション再生
	public virtual void StartMotion( string group, int no) {
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "StartMotion");
	}

	//表情変更
	public virtual void SetExpression( int no) {
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "SetExpression");
	}

	//誕生日設定
	public virtual void SetBirthday(DateTime value) {
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "SetBirthday");
	}

	//Info表示フラグ
	public virtual void SetEnableInfo(bool value) {
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "SetEnableInfo");
	}

	//イベント
	public virtual void SetEnableEvent(bool value) {
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "SetEnableEvent");
	}

	//カメラ追従
	public virtual void SetEnableTarget(bool value) {
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "SetEnableTarget");
	}

	//解放
	public virtual void Release()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "Release");
	}

	//読み込み
	public virtual void Load()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "Load");
	}

	//読み込み
	public virtual void Load(string in_characterName, int in_characterID, int in_costume, int in_jobRank)
	{
		// All four arguments are ignored, and the warning carries the same name as the
		// parameterless Load, so the two overloads cannot be told apart in the log.
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "Load");
	}

	//初期化
	public virtual void Init(){
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "Init");
	}

	//リソース初期化
	public virtual void InitExecute()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "InitExecute");
	}

	//リソース初期化
	public virtual void InitExecute(string in_path)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "InitExecute");
	}

	//モデル取得
	public virtual LAppModel GetModel() {
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "GetModel");
		// Callers get null whenever this is not overridden and must check before using the model.
		return null;
	}

	//非表示
	public virtual void SetVisible(bool isVisible){
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "SetVisible");
	}

	//非表示
	public virtual bool GetVisible(){
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "GetVisible");
		// Reports false even when the character is shown, unless overridden.
		return false;
	}

	//アセットブラウザのボイスを再生できる状態に初期化
	public virtual void ResetAudioSource()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "ResetAudioSource");
	}

	//キャラのインスタンスを生成
	protected virtual LAppModel CreateCharacterInstance()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "CreateCharacterInstance");
		// Null here means no character instance exists; a subclass supplies the real construction.
		return null;
	}

	//初期化引数生成
	protected virtual LAppModel.CLAppModelInitializeArgument CreateCharacterInstanceInitializeArgument()
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "CreateCharacterInstanceInitializeArgument");
		return null;
	}

	//初期化引数生成
	protected virtual LAppModel.CLAppModelInitializeArgument CreateCharacterInstanceInitializeArgument(LAppModelProxy in_controller){
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "CreateCharacterInstanceInitializeArgument");
		return null;
	}

	//キャラクターインスタンス取得
	protected virtual bool AcquireCharacterInstance(){
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "CreateCharacterInstanceInitializeArgument");
		// The warning for this call is labelled CreateCharacterInstanceInitializeArgument, and
		// false is returned regardless.
		return false;
	}

	//作成後に処理する初期化
	protected virtual bool InitializeAfterCreate(LAppModel in_model = null)
	{
		CalledNonOverrideFunction (this.gameObject, "CStandingCharacter", "InitializeAfterCreate");
		// in_model is ignored and false is returned unconditionally.
		return false;
	}
	#endregion //リソース読み込みの処理
}
