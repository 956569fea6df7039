/*
 * Sends the stage result and applies the server's reply to local state. On success it updates the
 * local user from stage_end.user_data, replacing level and max experience only when level_up is
 * nonzero and experience in either case. It then adds the gained gold, applies cards, recovery
 * items and asset data, and saves the user. After that it fills null parts of stage_end with empty
 * values, stores the unread stories, saves stage_end, and only then reports success via Succeed.
 * Errors are only logged.
 */
using api.response.data.common;
using com.solvedex.harvest;
using System;
using System.Collections.Generic;

public class StageResultController : BaseApiController
{
	public StageResultController()
	{
	}

	public void Send()
	{
		var api = new StageResultAPI();
		api.Send<ResponseStageResultParams>(OnSucceed, OnError);
	}

	// Successハンドラ
	// 成功した時
	public void OnSucceed(ResponseParams<ResponseStageResultParams> responseParams)
	{
		var response = responseParams.body;

		// This must run before user.max_energy is assigned below, and it reads stage_end and
		// user_data without null checks. Example: a server max_energy of 120 and a local
		// GetEnergyMax() of 100 give additional_energy 20.
		response.stage_end.user_data.additional_energy = response.stage_end.user_data.max_energy -
			SingletonMonoBehaviour<GameManager>.Instance.userData.user.GetEnergyMax();

		// レベルアップしていたら
		if (response.stage_end.user_data.level_up != 0)
		{
			// レベルを入れ替え
			SingletonMonoBehaviour<GameManager>.Instance.userData.user.ReplaceLevel(response.stage_end.user_data.level);
			// 最大経験値を入れ替え
			SingletonMonoBehaviour<GameManager>.Instance.userData.user.ReplaceMaxExp(response.stage_end.user_data.display_next_lv_exp);
			// 現在の経験値を入れ替え
			SingletonMonoBehaviour<GameManager>.Instance.userData.user.ReplaceExp(response.stage_end.user_data.display_exp, response.stage_end.user_data.display_next_lv_exp);
		}
		// レベルアップしていなかったら
		else
		{
			// 現在の経験値を入れ替え
			SingletonMonoBehaviour<GameManager>.Instance.userData.user.ReplaceExp(response.stage_end.user_data.display_exp, response.stage_end.user_data.display_next_lv_exp);
		}

		// 所持ゴールドを入れ替え
		SingletonMonoBehaviour<GameManager>.Instance.userData.user.AddGold(response.stage_end.user_data.plus_gold);
		SingletonMonoBehaviour<GameManager>.Instance.userData.user.max_energy = response.stage_end.user_data.max_energy;

		// 結果データの適用
		PresentResult result = new PresentResult();
		// カードデータ適用
		result.card_data = response.stage_end.card_data;
		// 回復アイテム
		result.item_list = response.stage_end.item_list;
		// 共通処理
		CommonUtil.UpdatePresentData(result);
		// アセットデータ更新
		if (response.asset_data != null)
		{
			// Each AssetData entry goes to userData.ReplaceAssetData in list order, before the
			// user data is saved.
			response.asset_data.ForEach(SingletonMonoBehaviour<GameManager>.Instance.userData.ReplaceAssetData);
		}


		// ユーザーデータの更新
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save(SingletonMonoBehaviour<GameManager>.Instance.userData,
			SaveKey.Id.UserData.ToString());

		// These defaults let readers of the saved StageEnd use drops, event text, fever text and
		// the trophy message without null checks; the numeric fever fields keep 0.
		if (response.stage_end.drop_item == null)
		{
			response.stage_end.drop_item = new List<ResultDropItem>();
		}
		if (response.stage_end.event_data == null)
		{
			response.stage_end.event_data = new ResultEventData();
		}
		if (response.stage_end.event_data.message == null)
		{
			response.stage_end.event_data.message = string.Empty;
		}
		if (response.stage_end.event_data.fever == null)
		{
			response.stage_end.event_data.fever = new ResultFeverData();
		}
		if (response.stage_end.event_data.fever.fever_name == null)
		{
			response.stage_end.event_data.fever.fever_name = string.Empty;
		}
		if (response.stage_end.event_data.fever.fever_description == null)
		{
			response.stage_end.event_data.fever.fever_description = string.Empty;
		}

		if (response.stage_end.trophy_message == null)
		{
			response.stage_end.trophy_message = string.Empty;
		}

		// 新規ストーリー取得
		response.stage_end.new_story = new List<NewStory>();
		if (response.stage_end.unread_story != null)
		{
			// ストーリーデータ一時保存
			SaveUnreadStory save = new SaveUnreadStory();
			// The whole story_data list is saved under SaveKey.Id.UnreadStory, not only the
			// entries with is_new set.
			save.story_data = response.stage_end.unread_story.story_data;
			SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<SaveUnreadStory>(save, SaveKey.Id.UnreadStory.ToString());

			// 新規ストーリーのみリストへブチ込む
			foreach (NewStory newstory in response.stage_end.unread_story.story_data)
			{
				if (newstory.is_new == true)
				{
					response.stage_end.new_story.Add(newstory);
				}
			}
		}
		else
		{
			// With no stories, unread_story becomes an empty object and new_story stays the empty
			// list created above.
			response.stage_end.unread_story = new UnreadStory();
		}

		// Copying here makes the saved StageEnd carry the response's asset list.
		response.stage_end.asset_data = response.asset_data;

		// ステージリザルトのデータを保持しておく
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<StageEnd>(response.stage_end,
			SaveKey.Id.StageEnd.ToString());

		// 送信完了を通知
		Succeed(this.GetType());
	}

	// データ待ち合わせエラーハンドラ
	// 失敗した時
	public void OnError(NetworkManager.ErrorCode returnCode, String error)
	{
		// Only logs: no callback runs and Succeed is not called, so no StageEnd is written.
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
