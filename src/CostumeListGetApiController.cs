/*
 * Loads a character's costumes and then opens the costume change panel through a chain of three
 * requests. OnSucceed rebuilds the owned-costume list of the character named in the
 * SendCharacterListToDetail entry and updates asset data. It then asks
 * CostumeMasterGetApiController for master data with argument 1, and that success handler asks
 * again with argument 2. The second success closes the character detail panel and opens costume
 * change. A failure at any step returns the game to the Home state.
 */
using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CostumeListGetApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CostumeListGetApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CostumeListGetApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CostumeListGetApiController(){}

	public void Send(){
		CostumeListGetApi api = new CostumeListGetApi();
		api.Send<ResponseCostumeListGetParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseCostumeListGetParams> responseParams){
		Log.Info("API=LoginBonus", Log.ERichTextColor.normal);
		Log.Info("responseParams.cs=" + responseParams.cs, Log.ERichTextColor.normal);
		Log.Info("responseParams.result=" + responseParams.body.result, Log.ERichTextColor.normal);
		Log.Info("responseParams.body.ott=" + responseParams.body.ott, Log.ERichTextColor.normal);

		SendCharacterListToDetail data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCharacterListToDetail>();
		UserData userData = SingletonMonoBehaviour<GameManager>.Instance.userData;
		ErrorHandler.Assert(Validator.NotNull, userData, ErrorHandler.MoveStart, "データの取得に失敗しました。");

		// 該当キャラの持ってる衣装の一覧を更新
		for (int i = 0; i < userData.userCharacter.Count; i++) {
			// Only the first user character whose id matches is rebuilt, because of the break
			// below. If no character matches, no costume list changes.
			if(userData.userCharacter[i].character_id == data.characterID) {
				// 一旦クリア
				userData.userCharacter[i].have_costume_ids.Clear();
				
				// The list is cleared and then refilled with one UserCostume per returned entry,
				// copying only clothes_id, costume_id and costume_name. For example, three
				// returned costumes leave exactly three entries, whatever the list held before.
				for (int j = 0; j < responseParams.body.gmd_user_costume.Count; j++) {
					api.response.data.UserCostume costume = new api.response.data.UserCostume();
					
					costume.clothes_id 		= responseParams.body.gmd_user_costume[j].clothes_id;
					costume.costume_id 		= responseParams.body.gmd_user_costume[j].costume_id;
					costume.costume_name 	= responseParams.body.gmd_user_costume[j].costume_name;
					
					userData.userCharacter[i].have_costume_ids.Add(costume);
				}
				
				break;
			}
		}
		
		// アセットデータ更新
		if(responseParams.body.asset_data != null) {
			// Asset data may be absent from the response; each entry that is present goes to
			// ReplaceAssetData.
			for (int i = 0; i < responseParams.body.asset_data.Count; i++) {
				userData.ReplaceAssetData(responseParams.body.asset_data[i]);
			}
		}
		
		CostumeMasterGetApiController costumeMasterGetApiController = new CostumeMasterGetApiController();
		// The argument-2 request starts only from costumeMasterGetSucceeded, so the two master
		// requests run one after the other rather than together.
		costumeMasterGetApiController.Send( costumeMasterGetSucceeded, costumeMasterGetError, 1);
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
		SingletonMonoBehaviour<GameManager>.Instance.state.ChangeState(GameState.State.Home);
	}

	/// <summary>
	/// コスチューム_マスターデータ(分類1)取得　成功時
	/// </summary>
	public void costumeMasterGetSucceeded() {
		Log.Info("CostumeListGetApiController costumeMasterGetSucceeded", Log.ERichTextColor.normal);
		CostumeMasterGetApiController costumeMasterGetApiController = new CostumeMasterGetApiController();
		costumeMasterGetApiController.Send( costumeMasterMascotGetSucceeded, costumeMasterGetError, 2);
	}

	/// <summary>
	/// コスチューム_マスターデータ(分類2)取得　成功時
	/// </summary>
	public void costumeMasterMascotGetSucceeded() {
		Log.Info("CostumeListGetApiController costumeMasterMascotGetSucceeded", Log.ERichTextColor.normal);

		SingletonMonoBehaviour<PanelManager>.Instance.Close<CharacterDetailController>();
		SingletonMonoBehaviour<PanelManager>.Instance.Open<CostumeChangeController>();
	}

	/// <summary>
	/// コスチューム_マスターデータ取得　失敗時
	/// </summary>
	public void costumeMasterGetError() {
		Log.Info("CostumeListGetApiController costumeMasterGetError", Log.ERichTextColor.normal);

		SingletonMonoBehaviour<GameManager>.Instance.state.ChangeState(GameState.State.Home);
	}
}
