/*
 * Sends game API requests as POST forms and routes each response or failure to caller callbacks
 * and shared error dialogs. Send disables input, stamps the request with the ott token saved from
 * the last response, serializes it and starts PostCoroutine. PostCoroutine calls Post once, then
 * again while the response callback has flagged a timeout or a bad response header and attempts
 * remain. The callback sets or clears those flags, runs version checks and turns each failure into
 * an exception caught in one place. Its finally block re-enables input and stores the next ott.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json;
using BestHTTP;
using com.solvedex.harvest;
using com.solvedex.harvest.util;

/// <summary> ネットワーク通信を行うクラス </summary>
public class NetworkManager : SingletonMonoBehaviour<NetworkManager>, IBaseManager
{
	/// <summary>
	/// セッション情報
	/// </summary>
	public static string session = null;

	/// <summary>
	/// バージョンチェック用オブジェクト
	/// </summary>
	private VersionCheck versionCheck;

	/// <summary>
	/// アプリバージョンチェックをスキップするAPIのリスト
	/// </summary>
	private List<string> listSkipAppVersionCheck;

	/// <summary>
	/// 初回通信判定
	/// </summary>
	private bool isFirstConnect = false;

	/// <summary>
	/// コネクションタイムアウト判定
	/// </summary>
	private bool isConnectionTimedOut = false;

	/// <summary>
	/// レスポンスヘッダーNull判定
	/// </summary>
	private bool isResponseHeaderNull = false;

	/// <summary>
	/// 初期化済みかどうか
	/// </summary>
	private bool inited = false;

	/// <summary>
	/// タイムアウト秒数(コネクション確立)
	/// </summary>
	private int connecttimeoutInSecond = 0;

	/// <summary>
	/// タイムアウト秒数(レスポンス待ち)
	/// </summary>
	private int timeoutInSecond = 0;

	/// <summary>
	/// 通信に失敗した場合のリトライ回数
	/// </summary>
	private int currentRetry = 0;

	/// <summary>
	/// 最大リトライ回数
	/// </summary>
	private int maxRetry = 0;

    /// <summary>
	/// 次回OTT用
	/// </summary>
    private int nextOtt = 0;

    /// <summary>
    /// 通信結果
    /// </summary>
    public enum ErrorCode
    {
        /// <summary> 問題なし </summary>
        None = -1,

        /// <summary> 一般的な通信エラー </summary>
        Error = 1,

        /// <summary> コネクション確立のタイムアウト </summary>
        ConnectTimeout = 2,

        /// <summary> レスポンスのタイムアウト </summary>
        Timeout = 3,

        /// <summary> 妥当でないJsonフォーマット </summary>
        InvalidJSONFormat = 4,

        /// <summary> 無効なcsパラメータ </summary>
        InvalidChecksum = 5,

        /// <summary>レスポンスヘッダーがnullだったので強制リトライ</summary>
		InvalidResponseHeader=6,
    }

    #region Init

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // A second call returns early, so the retry count, timeouts, VersionCheck reference and
        // skip list keep the values read the first time.
        if (inited)
        {
            Log.Info(string.Format("初期化済みのため{0}の初期化処理をスキップします", typeof(NetworkManager)));
            return;
        }

        Log.Info("Start Init NetworkManager");

        // Each setting passes through ToInt, so a value that does not parse becomes 0. With
        // maxRetry at 0, the first failed attempt already ends the retries, because the exhaustion
        // test is maxRetry <= currentRetry.
        maxRetry = ToInt(SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.RetryCount.ToString()));

        connecttimeoutInSecond = ToInt(SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.ConnectionTimeoutInSecond.ToString()));

        timeoutInSecond = ToInt(SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.TimeoutInSecond.ToString()));

        // Without a VersionCheck object, versionCheck stays null, and CheckAppVersion and
        // CheckDatabaseVersion then never throw their update exceptions.
        GameObject obj = GameObject.Find("VersionCheck");
        if (obj != null)
        {
            versionCheck = GameObjectUtil.GetComp<VersionCheck>(obj);
        }
        else
        {
            Log.Warn("VersionCheckオブジェクトが見つかりません");
        }

        // APIs in this list are matched by exact string against the api argument. They skip both
        // the app and the database version checks after a successful response.
        listSkipAppVersionCheck = new List<string>
        {
            "/api/set_end_music",
            "/api/set_stage_continue",
            "/api/set_pay_apple_store",
            "/api/set_pay_google_play",
        };
        
        inited = true;

        Log.Info("End Init NetworkManager");
    }

    /// <summary>
	/// 文字列を数値に変換する
	/// </summary>
	/// <returns>数値文字列</returns>
	/// <param name="str">数値文字列</param>
	private int ToInt(string str)
    {
        // TryParse leaves num at 0 on failure, so a setting such as "3s" is logged and yields 0;
        // both branches return num.
        str = str.Trim();

        int num = 0;

        bool isSucceed = Int32.TryParse(str, out num);

        if (!isSucceed)
        {
            Log.Error(string.Format("指定の文字列を数値に変換できませんでした。指定された文字列={0}", str));
            return num;
        }

        return num;
    }

    #endregion

    /// <summary>
	/// 通信
	/// </summary>
	/// <param name="api">アドレス</param>
	/// <param name="sendParams">送信情報</param>
	/// <param name="onSucceed">成功時の処理</param>
	/// <param name="onError">失敗時の処理</param>
	public void Send<BodyType>(string api, BaseRequestParams sendParams, Action<ResponseParams<BodyType>> onSucceed, Action<ErrorCode, string> onError)
        where BodyType : ResponseBodyParams
    {
		// Input stays disabled until the response callback's finally block forces it back on,
		// whatever the outcome.
		SingletonMonoBehaviour<GameInputManager>.Instance.SafetyExecuteFunctionVoid(GameInputManager.InputTag.InputEnableFunction,
																					new GameInputManager.InputEnableFunctionArgument(false));
		
		// The static session is first taken from the outgoing parameters; a successful response
		// with a non-empty sess replaces it.
		session = sendParams.sess;

        // ott carries the token saved from the previous response (0 before any), so it must be set
        // before serialization to reach the server.
        sendParams.ott = nextOtt;
        string jsonSendParams = JsonConvert.SerializeObject(sendParams);

        StartCoroutine(PostCoroutine(api, jsonSendParams, onSucceed, onError));
    }

    /// <summary>
    /// 通信コルーチン
    /// </summary>
    /// <param name="api">APIパス</param>
    /// <param name="jsonSendParams">送信情報</param>
    /// <param name="onSucceed">成功時ハンドラ</param>
    /// <param name="onError">失敗時ハンドラ</param>
    /// <returns>WaitForSeconds</returns>
    public IEnumerator PostCoroutine<BodyType>(string api, string jsonSendParams, Action<ResponseParams<BodyType>> onSucceed, Action<ErrorCode, string> onError)
    	where BodyType : ResponseBodyParams
    {
        // A fresh Send resets the attempt counter. The loop runs once unconditionally, then again
        // only while the callback has set a retry flag and currentRetry is below maxRetry. Example
        // with maxRetry 3 and every attempt timing out: the callback counts 1, 2, 3; at 3 it
        // clears the flags and throws, so three requests are made in total.
        isFirstConnect = true;
        
        currentRetry = 0;

        while (isFirstConnect || ((isConnectionTimedOut || isResponseHeaderNull) && currentRetry < maxRetry))
        {
            Log.Info("isFirstConnect=" + isFirstConnect);
            Log.Info("isConnectionTimedOut=" + isConnectionTimedOut);
            Log.Info("isResponseHeaderNull=" + isResponseHeaderNull);
            Log.Info("currentRetry=" + currentRetry);
            
            // Each pass builds a new HTTPRequest from the same JSON string, so a retry resends
            // identical parameters, including the same ott.
            HTTPRequest req = Post<BodyType>(api, jsonSendParams, onSucceed, onError);

            isFirstConnect = false;

            // Polls every 0.1 s until the request state reaches Finished or a later state; the
            // flags the outer loop tests are written by the response callback, not here.
            while (req.State < HTTPRequestStates.Finished)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
    
    /// <summary>
    /// 通信
    /// </summary>
	/// <param name="api">アドレス</param>
	/// <param name="jsonSendParams">Json送信情報</param>
	/// <param name="onSucceed">成功時の処理</param>
    /// <param name="onError">失敗時の処理</param>
    /// <returns>通信クラス</returns>
	public HTTPRequest Post<BodyType>(string api, string jsonSendParams, Action<ResponseParams<BodyType>> onSucceed, Action<ErrorCode, string> onError)
    	where BodyType : ResponseBodyParams
	{
        // APIサーバのアドレス
        var host = SingletonMonoBehaviour<ConfigManager>.Instance.SafetyExecuteFunction<string>(ConfigManager.ConfigTag.API_SERVER_ADDRESS);

        // The api path is appended to the configured host unchanged; the same unmodified string is
        // what listSkipAppVersionCheck is compared against.
        string url = host + api;
        Log.Info("API=" + url);

        // リクエストの生成 一応、イベントも登録しておく
        HTTPRequest req = null;
        req = new HTTPRequest(new Uri(url), HTTPMethods.Post, (in_request, in_response) =>
            {
                // res stays null until the body deserializes; the finally block uses that to
                // choose where the next ott comes from.
                ResponseParams<BodyType> res = null;
                // States not named in the switch, such as Aborted, match no case, so only the
                // finally block runs for them.
                try
                {
                    // 通信の状態
                    switch (in_request.State)
                    {
                        // 通信が正常に終了した場合
                        case HTTPRequestStates.Finished:
                            // A response ends the retries, whatever it holds: clearing both flags
                            // first ends the retry loop in PostCoroutine, also when it throws below.
                            InitRetryFlag();

                            // レスポンス確認
                            Log.Info("レスポンス=" + in_response.DataAsText);

                            // リクエストが成功判定を受けているか
                            if (in_request.Response.IsSuccess)
                            {
                                // A JsonReaderException thrown here is handled below by logging
                                // and a dialog; onError is not called for it.
                                res = JsonConvert.DeserializeObject<ResponseParams<BodyType>>(in_response.DataAsText);

                                //セッション情報取得
                                    BodyType responseBody = res.body;
                                    SetSessionFromResponse(responseBody.sess);

                                // APIごとにアプリバージョンチェックをスキップする
                                if(!listSkipAppVersionCheck.Contains(api)){
                                        // The version checks run before NetworkErrorHandler.Assert
                                        // and onSucceed, so when an update is required, the
                                        // exception skips the caller's success handler.
                                        CheckAppVersion(res.body);

                                        //DataBaseVersion確認
                                        if(IsExistUnityObject(SingletonMonoBehaviour<CHTInstanceManager>.Instance)){
                                            // The database comparison runs only when
                                            // CHTInstanceManager exists and already holds a saved
                                            // DatabaseVersion; otherwise the server's version is
                                            // not compared.
                                            if(SingletonMonoBehaviour<CHTInstanceManager>.Instance.IsValueExist(SaveKey.Id.DatabaseVersion)){
                                                Log.Info("NetworkManager::Send() Check Database Version.");
                                                CheckDatabaseVersion(res.body);
                                            }
                                        }
                                        else{
                                            Log.Error("NetworkManager::Send() Not Found CHTInstanceManager.");
                                        }
                                    }

                                // エラーハンドリング
                                NetworkErrorHandler.Assert(res.body);

                                // 成功時の処理
                                onSucceed(res);
                            }
                            else
                            {
                                // A non-success HTTP status becomes a NetworkException carrying
                                // 10000 plus the status, e.g. 503 gives 10503; the
                                // NetworkException handler shows the same sum in its dialog.
                                Log.Error("NetworkManager::Post() StatusCode : " + in_response.StatusCode.ToString() +
                                    " ErrorMessage: " + in_response.Message);

                                throw new NetworkException("サーバ通信に失敗しました。" + ErrorMessage.ToErrorCode(ErrorMessage.ErrorCode.CommonError), 10000 + in_request.Response.StatusCode);
                            }
                            break;
                        // サーバ側エラーか、ネットワークの通信エラーか、送信パラメータに誤りがある場合
                        case HTTPRequestStates.Error:
                                // ex is only logged, on the non-retry path below.
                                string ex = in_request.Exception == null ? "No Exception" : in_request.Exception.Message + "\n" + in_request.Exception.StackTrace;

                            if (in_response != null)
                            {
                                Log.Info("レスポンス(error)" + in_response.DataAsText);
                            }

                            //強制リトライ用処理
                            if (IsResponseHeaderNull(in_request.Exception))
                            {
                                isResponseHeaderNull = true;

                                currentRetry++;

                                Log.Warn("レスポンスヘッダー不正につきAPI実行をリトライする");

                                //最大までリトライした場合の処理
                                if (maxRetry <= currentRetry)
                                {
                                    InitRetryFlag();

                                    throw new NetworkException("サーバ通信に失敗しました。" + ErrorMessage.ToErrorCode(ErrorMessage.ErrorCode.ResponseHeadNull));
                                }
                            }
                            else
                            {
                                InitRetryFlag();
                                // Here and on both exhausted-retry paths, onError runs once, in the
                                // NetworkException handler that catches the throw.
                                Log.Error(ex);

                                throw new NetworkException("サーバ通信に失敗しました。" + ErrorMessage.ToErrorCode(ErrorMessage.ErrorCode.CommonError), new EventDelegate.Callback (ErrorHandler.MoveStart));
                            }
                            break;
                        // 接続タイムアウト
                        case HTTPRequestStates.ConnectionTimedOut:
                        // A response not complete within the response timeout is taken the same way.
                        case HTTPRequestStates.TimedOut:
                            // No exception is thrown before the last attempt, so earlier timeouts
                            // reach neither onError nor a dialog. The finally block still
                            // re-enables input, and PostCoroutine then starts the next attempt.
                            isConnectionTimedOut = true;

                            currentRetry++;

                            //リトライしてもタイムアウトした場合レスポンスエラーメッセージで例外を投げる
                            if (maxRetry <= currentRetry)
                            {
                                InitRetryFlag();

                                throw new NetworkException("サーバ通信がタイムアウトしました");
                            }
                            break;
                    }
                }
                catch (MaintenanceException e)
                {
                    // Each handler first stores the raw response text as the dialog's debug
                    // message, or an empty string when there was no response.
                    SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + (in_response != null ? in_response.DataAsText : string.Empty);

                    onError(NetworkManager.ErrorCode.Error, e.ToString());

                    // エラーハンドリング
                    MaintenanceErrorHandler.Error(com.solvedex.harvest.util.String.ReplaceNewLine(e.errorMessage));
                }
                catch (NeedUpdateAppVersionException e)
                {
                    SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + (in_response != null ? in_response.DataAsText : string.Empty);

                    onError(NetworkManager.ErrorCode.Error, e.ToString());

                    // エラーハンドリング
                    NeedUpdateAppVersionErrorHandler.Error();
                }
                catch (NeedUpdateDatabaseException e)
                {
                    // When CheckDatabaseVersion throws this, res has already been assigned, which
                    // the dialog callback relies on when it reads res.body.database_version.
                    SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + (in_response != null ? in_response.DataAsText : string.Empty);

                    onError(NetworkManager.ErrorCode.Error, e.ToString());

                    // エラーハンドリング 
                    NetworkErrorHandler.Error("データに更新がありました\nタイトルに戻ります", 
                                                () => {
                                                    // The server's version is held from here, so the next login (which reloads the data) is not refused again.
                                                    SingletonMonoBehaviour<CHTInstanceManager>.Instance.Set(SaveKey.Id.DatabaseVersion, new CHTWrapper<string>(res.body.database_version));
                                                    ErrorHandler.MoveStart();
                                                }
                                             );
                }
                catch (DataTransferredException e)
                {
                    SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + (in_response != null ? in_response.DataAsText : string.Empty);
                    
                    onError(NetworkManager.ErrorCode.Error, e.ToString());

                    // エラーハンドリング
                    DataTransferredErrorHandler.Error(com.solvedex.harvest.util.String.ReplaceNewLine(e.errorMessage));
                }
                catch (JsonReaderException e)
                {
                    // This handler and the general Exception handler do not call onError; the
                    // failure is reported only through the dialog.
                    SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + (in_response != null ? in_response.DataAsText : string.Empty);

                    Log.Error(e.ToString());

                    // エラーハンドリング
                    NetworkErrorHandler.Error("サーバ通信に失敗しました。" + ErrorMessage.ToErrorCode(ErrorMessage.ErrorCode.JsonError), null);
                }
                catch (NetworkException e)
                {
                    SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + (in_response != null ? in_response.DataAsText : string.Empty);

                    onError(NetworkManager.ErrorCode.Error, e.ToString());

                    // エラーハンドリング
                    NetworkErrorHandler.Error(com.solvedex.harvest.util.String.ReplaceNewLine(e.errorMessage), e.move);

                    // failedErrorCode marks an exception as already reported. Only one not yet at
                    // Failure gets this extra dialog, whose OK button closes it, lets GameManager
                    // recover and loads the title scene.
                    if (e.failedErrorCode != ErrorMessage.ErrorCode.Failure)
                    {
                        e.failedErrorCode = ErrorMessage.ErrorCode.Failure;

                        SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogOk("通信エラーが発生しました。\ncode_" + (10000 + in_request.Response.StatusCode).ToString(), () =>
                        {
                            SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
                            SingletonMonoBehaviour<GameManager>.Instance.state.RecoveryError();
                            SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.TitleScene);
                        });
                    }
                }
                catch (Exception e)
                {
                    SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + (in_response != null ? in_response.DataAsText : string.Empty);

                    Log.Error(e.ToString());

                    // エラーハンドリング
                    NetworkErrorHandler.Error("サーバ通信に失敗しました。", null);
                }
                finally
                {
                    // Runs for every outcome, so the input disabled in Send is restored even
                    // between retry attempts.
                    SingletonMonoBehaviour<GameInputManager>.Instance.InputEnableForce();

                    // The next ott comes from the typed response when it deserialized, otherwise
                    // from the raw text via GetNextOtt; with no response at all, nextOtt keeps its
                    // previous value.
                    if (res != null)
                    {
                        this.nextOtt = res.body.ott;
                    }
                    else if(in_response != null)
                    {
                        nextOtt = GetNextOtt(in_response.DataAsText);
                    }
                }
            });

        // The checksum is computed over the exact JSON string that the overload then
        // Base64-encodes, so both fields describe identical text.
        return this.Post<BodyType>(req, jsonSendParams, ChecksumUtil.Make(jsonSendParams));
	}

	/// <summary>
	/// 実際に通信を行います
	/// </summary>
	/// <returns>The post.</returns>
	/// <param name="in_request">In request.</param>
	/// <param name="in_jsonSendParams">Json送信情報</param>
	/// <param name="in_cs">パラメータから作ったチェックサム</param>
	/// <typeparam name="BodyType">The 1st type parameter.</typeparam>
	public HTTPRequest Post<BodyType>(HTTPRequest in_request, string in_jsonSendParams, string in_cs) where BodyType : ResponseBodyParams
    {
        Log.Info("cs=" + in_cs);
        // Both values go out as form fields: cs holds the checksum as given, and body holds the
        // JSON encoded as UTF-8 and then Base64.
        in_request.AddField("cs", in_cs);

        Log.Info("jsonSendParams body=" + in_jsonSendParams);
        in_request.AddField("body", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(in_jsonSendParams)));

        // The connection and response timeouts are set here. With library retries off, each Send
        // is one attempt and currentRetry counts every one of them.
        in_request.ConnectTimeout = TimeSpan.FromSeconds(this.connecttimeoutInSecond);
        in_request.Timeout = TimeSpan.FromSeconds(this.timeoutInSecond);
        in_request.DisableCache = true;

        // BestHttp側のリトライは処理させない
        in_request.DisableRetry = true;
        in_request.Send();

        return in_request;
    }


	/// <summary>
	/// レスポンスヘッダーがnullだった時の強制リトライを判定
	/// </summary>
	/// <param name="ex">例外</param>
	/// <returns> true .. レスポンスヘッダーがnull </returns>
	bool IsResponseHeaderNull(Exception ex)
    {
        // Any exception whose message includes the full type name of ResponseHeaderException
        // counts, whatever its own type; a null exception gives false.
        return (ex != null) && ex.Message.Contains(typeof(ResponseHeaderException).ToString());
    }

    /// <summary>
	/// レスポンス情報からセッション情報を抜き出してセット
	/// </summary>
	/// <param name="sess">セッション情報</param>
	void SetSessionFromResponse(string sess)
    {
        // A null or empty sess leaves the previous session in place.
        if (!string.IsNullOrEmpty(sess))
        {
            session = sess;
        }
    }

	/// <summary>
	///リトライの初期化
	/// </summary>
	void InitRetryFlag()
    {
        // Clears only the two retry flags; currentRetry is reset by PostCoroutine at the start of
        // each Send.
        isConnectionTimedOut = false;
        isResponseHeaderNull = false;
    }

    /// <summary>
	/// Jsonからott値を取得する
	/// </summary>
	/// <returns>取得結果、取得できなかったら0</returns>
	int GetNextOtt(string dataAsText)
    {
        try
        {
            // Deserializes into the non-generic ResponseParams, so an ott can be recovered even
            // when the status was not success or the typed body failed.
            ResponseParams param = JsonConvert.DeserializeObject<ResponseParams>(dataAsText);

            return param.body.ott;
        }
        catch(Exception e)
        {
            // On failure, the system-error dialog is raised here, in addition to any dialog the
            // response callback already showed, and 0 is returned.
            SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "NetworkManager:\n" + dataAsText;
            
            Log.Error(string.Format("エラーコード={0}, 内容={1}", ErrorCode.InvalidJSONFormat, e.ToString()));
            NetworkErrorHandler.Error("システムエラーが発生しました。", new EventDelegate.Callback(ErrorHandler.MoveStart));
        }

        return 0;
    }


    /// <summary>
    /// レスポンス結果にアプリバージョン情報があるかチェックする(強制アプリアップデート)
    /// </summary>
    /// <param name="response"></param>
    private void CheckAppVersion(ResponseBodyParams response)
    {
        // Only the first game_ver entry is compared; a null or empty list skips the check.
        if (response.game_ver != null && response.game_ver.Count > 0){
            string appVer = response.game_ver[0].game_version;

            Log.Info("Game version=" + response.game_ver[0].game_version);

            // アプリのバージョンチェック
            if (versionCheck != null && versionCheck.CheckLatestVersion(appVer))
            {
                throw new NeedUpdateAppVersionException();
            }
        }
    }

    /// <summary>
    /// レスポンス結果にデータベースバージョン情報があるかチェックする(強制アプリアップデート)
    /// </summary>
    /// <param name="response"></param>
    private void CheckDatabaseVersion(ResponseBodyParams response)
    {
        // An empty database_version skips the comparison. The exception unwinds to the
        // NeedUpdateDatabaseException handler in Post's callback, which saves this same server
        // value locally before returning to the title.
        if (!string.IsNullOrEmpty(response.database_version)){
            string dbVer = response.database_version;

            Log.Info("CheckDatabaseVersion() Database version=" + dbVer, Log.ERichTextColor.orange);

            // ローカルのデータベースバージョンと最新のデータベースバージョンのチェック
            if (IsExistUnityObject(versionCheck) && versionCheck.CheckLatestDatabaseVersion(dbVer))
            {
                throw new NeedUpdateDatabaseException();
            }
        }
    }

	/// <summary> 閉じる </summary>
	private void CloseDialog()
    {
        SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
    }
}

/// <summary> マイグレーション不一致エラー用Exception </summary>
public class NeedUpdateDatabaseException : Exception
{
    //! <summary> 新しいExceptionを生成します </summary>
    public NeedUpdateDatabaseException() { }
}
