/*
 * Collects everything a finished stage returns: user and character progress, drops, rewards,
 * decks, events, before and after tension, love and death ranks, and stories.
 * StageResultController.OnSucceed fills null optional parts with empty values, rebuilds new_story,
 * copies asset_data from the response, and then saves the whole object under SaveKey.Id.StageEnd.
 */
using api.response.data.common;
using api.response.data;
using System;
using System.Collections.Generic;

// ステージ終了時データセット
public class StageEnd : IPersistentData
{
	public StageEnd()
	{
	}

	public ResultUserStage user_stage
	{
		get;
		set;
	}

	// ユーザーランキング
	public int user_rank
	{
		get;
		set;
	}

	public ResultUserData user_data
	{
		get;
		set;
	}

	// ドロップしたアイテム
	public List<ResultDropItem> drop_item
	{
		get;
		set;
	}

	// 成果報酬
	public List<ResultAttainmentData> attainment_data
	{
		get;
		set;
	}

	// 獲得したキャラクター情報
	public List<ResultCharacterData> character_data
	{
		get;
		set;
	}

	// 新規獲得したキャラクター
	public List<InsertCharacter> insert_character
	{
		get;
		set;
	}

	// 獲得したカード情報
	public List<CardData> card_data
	{
		get;
		set;
	}

	// デッキ情報
	public DeckData deck_data
	{
		get;
		set;
	}

	// 順番入れ替え情報
	public AfterDeckData after_deck_data
	{
		get;
		set;
	}

	public int friend_request_user_id
	{
		get;
		set;
	}

	// トロフィーメッセージ用
	public String trophy_message
	{
		get;
		set;
	}

	// 回復アイテム獲得
	public List<ItemList> item_list
	{
		get;
		set;
	}

	// イベント情報
	public ResultEventData event_data
	{
		get;
		set;
	}

	// アセット情報
	public List<api.response.data.AssetData> asset_data
	{
		// OnSucceed copies this from ResponseStageResultParams.asset_data, so it may be null.
		get;
		set;
	}

	// テンションランク(前)
	public int before_tension
	{
		get;
		set;
	}

	// テンションランク(後)
	public int after_tension
	{
		get;
		set;
	}

	// ラブランク(前)
	public int before_love
	{
		get;
		set;
	}

	// ラブランク(後)
	public int after_love
	{
		get;
		set;
	}

	// デスランク(前)
	public int before_death
	{
		get;
		set;
	}

	// デスランク(後)
	public int after_death
	{
		get;
		set;
	}

	// 新規獲得ストーリー情報
	public List<NewStory> new_story
	{
		// OnSucceed always replaces the server's value with a new list holding only the
		// unread_story entries whose is_new is true.
		get;
		set;
	}

	// 未読ストーリー情報
	public UnreadStory unread_story
	{
		get;
		set;
	}
}
