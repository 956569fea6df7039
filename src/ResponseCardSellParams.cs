using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// ResponseCardSellParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ResponseCardSellParams : ResponseBodyParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ResponseCardSellParams"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ResponseCardSellParams():base(){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// ゴールド.
	/// Gets or sets the gold.
	/// </summary>
	/// <value>The gold.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int gold{ get; set; }

	// 売却枚数
	public int card_sell_cnt{ get; set; }

	// 売却単価
	public int card_sell_price{ get; set; }
}
