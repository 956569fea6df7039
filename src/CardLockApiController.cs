/*
 * Sends the card lock change and applies the same id and value to the local user data through
 * SetCardLock, but only after the server accepts the request. It then clears the
 * CardInfoToCardLockApiController entry and closes the card info view through that entry's ctrl.
 * On error the local lock state is left unchanged and only a log line is written.
 */
using api;
using api.response;
using api.response.data;
using com.solvedex.harvest;

// カードロック/ロック解除API通信コントローラ
public class CardLockApiController
{
    // デフォルトコンストラクタ
    public CardLockApiController()
    {
    }

    // カードにロックをする/ロックを外す
    public void Send()
    {
        CardLockApi cardLock = new CardLockApi();

        cardLock.Send<ResponseBodyParams>(OnSucceed, OnError);
    }

    #region 通信コールバックメソッド

    // 成功時コールバック
    public void OnSucceed(ResponseParams<ResponseBodyParams> responseParams)
    {
        Log.Info("CardLockApiController Success");
        
        CardInfoToCardLockApiController data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardInfoToCardLockApiController>();

        SingletonMonoBehaviour<GameManager>.Instance.userData.SetCardLock(data.id, data.value);

        SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<CardInfoToCardLockApiController>();

        data.ctrl.CloseCardInfo();
    }

    // APIのエラー発生時コールバック
    public void OnError(NetworkManager.ErrorCode returnCode, string error)
    {
        Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error));
    }
    #endregion
}
