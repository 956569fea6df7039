using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// ClosenessRankingFromHome.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ClosenessRankingFromHome : IPersistentData
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ClosenessRankingFromHome"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ClosenessRankingFromHome(){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="ClosenessRankingFromHome"/> is from home.
	/// </summary>
	/// <value><c>true</c> if from home; otherwise, <c>false</c>.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public bool fromHome{ get; set; }
}
