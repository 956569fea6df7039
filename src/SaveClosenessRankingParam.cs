using System.Collections.Generic;
using UnityEngine;
using api.response.data;

///////////////////////////////////////////////////////////
/// <summary>
/// SaveClosenessRankingParam.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class SaveClosenessRankingParam : IPersistentData
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="SaveClosenessRankingParam"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public SaveClosenessRankingParam(){
		// Starts with empty defaults, so a save made from a partial reply still holds non-null
		// members.
		this.ranking		= new ClosenessRankingParams();
		this.prize			= new List<ClosenessRankingAchieveParams>();
		this.asset_data		= new List<AssetData>();
	}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// 親密度ランキング情報
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ClosenessRankingParams ranking{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// ランキング報酬
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<ClosenessRankingAchieveParams> prize{ get; set; }
	
	///////////////////////////////////////////////////////////
	/// <summary>
	/// アセットデーターIDが入った配列
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<AssetData> asset_data{ get; set; }
}
