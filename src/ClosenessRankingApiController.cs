/*
 * Fetches the closeness ranking and saves it persistently under the ClosenessRanking key. It then
 * either runs a callback left in the shared memory entry or reports completion through the base
 * class. On error it logs and shows an OK dialog that OnOk closes, and neither the callback nor
 * Succeed runs.
 */
using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// ClosenessRankingApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ClosenessRankingApiController : BaseApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ClosenessRankingApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ClosenessRankingApiController(){}

	public void Send(){
		Log.Info("ClosenessRankingApiController Send", Log.ERichTextColor.normal);

		ClosenessRankingApi api = new ClosenessRankingApi();
		api.Send<ResponseClosenessRankingParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseClosenessRankingParams> responseParams){
		ResponseClosenessRankingParams body = responseParams.body;
		SaveClosenessRankingParam save = new SaveClosenessRankingParam();

		// Each part is copied only when the response has it. A missing part keeps the empty
		// default from SaveClosenessRankingParam's constructor, so a response with a ranking but a
		// null prize saves an empty prize list.
		if(body.asset_data != null){
			save.asset_data	= body.asset_data;
		}
		if(body.prize != null){
			save.prize		= body.prize;
		}
		if(body.ranking != null){
			save.ranking	= body.ranking;
		}

		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<SaveClosenessRankingParam>(save, SaveKey.Id.ClosenessRanking.ToString());

		SendClosenessRankingToClosenessRankingApiController sendData = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendClosenessRankingToClosenessRankingApiController>();
		// With a callback, the entry is cleared only after the callback runs, so the callback can
		// still read the entry. Without one, Succeed is used instead and the entry stays.
		if(sendData.callback != null){
			sendData.callback();
			SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<SendClosenessRankingToClosenessRankingApiController>();
		} else {
			Succeed(GetType());
		}
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogOk("ClosenessRankingの取得に失敗しました。", OnOk);
	}

	public void OnOk(){
		Log.Info("CharacterDetailApiController OnOk", Log.ERichTextColor.normal);
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
	}
}
