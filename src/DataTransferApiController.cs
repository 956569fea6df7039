/*
 * Runs the data-transfer call. On success it clears local persistent data except the GUID and
 * shows a success dialog that closes through CloseDialog; errors are only logged.
 */
using UnityEngine;
using com.solvedex.harvest;

public class DataTransferApiController : BaseApiController
{
    public void Send()
    {
        var api = new DataTransferApi();
        api.Send<ResponseBodyParams>(OnSucceed, OnError);
    }

    public void OnSucceed(ResponseParams<ResponseBodyParams> responseParams)
    {
        // The wipe runs only while a GUID is saved, and DataTransferApi creates one when it is
        // missing.
        if (SingletonMonoBehaviour<PersistentDataManager>.Instance.Exists(SaveKey.Id.GUID.ToString()))
        {
            // GUIDを残して、永続化データ削除
            SingletonMonoBehaviour<PersistentDataManager>.Instance.DeleteAllAtDataTransfer();

            Log.Info("データ引き継ぎに伴い、GUID以外の永続化データを削除しました", Log.ERichTextColor.normal);
        }

		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogDataTransfer(DialogDataTransferController.Type.Success,CloseDialog);

    }

	void CloseDialog() {
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
	}

    public void OnError(NetworkManager.ErrorCode returnCode, string error)
    {
        Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
    }
}
