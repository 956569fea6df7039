/*
 * Sends the card integration request through CardIntegrateApi and handles its outcome. Success
 * changes no local data, and an error is only written to the log.
 */
using api;
using api.response;
using com.solvedex.harvest;

// カード統合API通信コントローラ
public class CardIntegrateApiController
{
    // デフォルトコンストラクタ
    public CardIntegrateApiController()
    {
    }

    // カード統合
    public void Send()
    {
        CardIntegrateApi cardIntegrateApi = new CardIntegrateApi();
        cardIntegrateApi.Send<ResponseCardIntegrateParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    // 成功時コールバック
    public void OnSucceed(ResponseParams<ResponseCardIntegrateParams> responseParams)
    {
        // Nothing is stored, and no caller is notified.
    }

    // APIのエラー発生時コールバック
    public void OnError(NetworkManager.ErrorCode returnCode, string error)
    {
        // Only the error code and message are logged; no screen or caller is told of the failure.
        Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error));
    }

    #endregion
}
