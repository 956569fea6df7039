using System.Collections.Generic;
using UnityEngine;
using api.response.data;

///////////////////////////////////////////////////////////
/// <summary>
/// ResponseClosenessRankingParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ResponseClosenessRankingParams : ResponseBodyParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ResponseClosenessRankingParams"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ResponseClosenessRankingParams(){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the ranking.
	/// </summary>
	/// <value>The ranking.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ClosenessRankingParams ranking{ get; set; }
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the prize.
	/// </summary>
	/// <value>The prize.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<ClosenessRankingAchieveParams> prize{ get; set; }
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the asset_data.
	/// </summary>
	/// <value>The asset_data.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<AssetData> asset_data{ get; set; }
}

///////////////////////////////////////////////////////////
/// <summary>
/// ClosenessRankingUserParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ClosenessRankingUserParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// ユーザーID.
	/// Gets or sets the user_id.
	/// </summary>
	/// <value>The user_id.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int user_id;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// ユーザー名.
	/// Gets or sets the user_name.
	/// </summary>
	/// <value>The user_name.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public string user_name;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// キャラクターID.
	/// Gets or sets the character_id.
	/// </summary>
	/// <value>The character_id.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int character_id;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// カードID.
	/// Gets or sets the card_id.
	/// </summary>
	/// <value>The card_id.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int card_id;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 順位.
	/// Gets or sets the rank.
	/// </summary>
	/// <value>The rank.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int rank;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// スコア.
	/// Gets or sets the score.
	/// </summary>
	/// <value>The score.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int score;

	/// <summary>
	/// Initializes a new instance of the <see cref="ClosenessRankingUserParams"/> class.
	/// </summary>
	public ClosenessRankingUserParams(){
		// The user name starts empty rather than null.
		this.user_name = string.Empty;
	}
}

///////////////////////////////////////////////////////////
/// <summary>
/// 親密度ランキング情報.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ClosenessRankingParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 親密度ランキングID
	/// </summary>
	public int closeness_ranking_id;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 何回目？
	/// </summary>
	public int times;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// max_timesが0の場合は回数制限無し。
	/// </summary>
	public int max_times;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 名前
	/// </summary>
	public string name;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 説明
	/// </summary>
	public string description;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 開始時刻
	/// </summary>
	public string start_time;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 終了時刻
	/// </summary>
	public string end_time;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// キャラクターIDが入った配列
	/// </summary>
	public List<int> character_ids;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 属性IDが入った配列
	/// </summary>
	public List<int> attr_ids;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 属性ラベルが入った配列
	/// </summary>
	public List<string> attr_labels;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// proc_time.
	/// </summary>
	public string proc_time;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// ランキングデーター.
	/// </summary>
	public List<ClosenessRankingUserParams> ranking_data;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 自分
	/// </summary>
	public ClosenessRankingUserParams ranking_own;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ClosenessRankingParams"/> class.
	/// </summary>
	public ClosenessRankingParams(){
		// Every string and list starts non-null, so the ranking screens can read fields the server
		// left out.
		this.name			= string.Empty;
		this.description	= string.Empty;
		this.start_time		= string.Empty;
		this.end_time		= string.Empty;
		// 属性
		this.character_ids	= new List<int>();
		this.attr_ids		= new List<int>();
		this.attr_labels	= new List<string>();
		
		this.proc_time		= string.Empty;
		
		// ランキングデーター
		this.ranking_data	= new List<ClosenessRankingUserParams>();
		// 自分のランキングデーター
		this.ranking_own	= new ClosenessRankingUserParams();
	}
}

///////////////////////////////////////////////////////////
/// <summary>
/// ランキング報酬.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ClosenessRankingAchieveParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// ギフトの配付対象になる順位の始値
	/// </summary>
	public int rank_from;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// ギフトの配付対象になる順位の終値
	/// </summary>
	public int rank_to;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// ギフトカテゴリーのID
	/// </summary>
	public int present_category_id;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 配付したいアイテムのID
	/// </summary>
	public int item_id;
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// 配付する数量
	/// </summary>
	public int num;
	/// <summary>
	/// These three fields default to empty strings in the constructor below.
	/// </summary>
	public string item_name;
	public string	description;
	public string sort_order;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ClosenessRankingAchieveParams"/> class.
	/// </summary>
	public ClosenessRankingAchieveParams(){
		this.item_name	= string.Empty;
		this.description= string.Empty;
		this.sort_order	= string.Empty;
	}
}
