using UnityEngine;

/// <summary>
/// CardSellParams.
/// </summary>
/// <remarks></remarks>
public class CardSellParams : MonoBehaviour 
{
	/// <summary>
	/// Use this for initialization
	/// </summary>
	/// <remarks></remarks>
	void Start() 
	{
		
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	/// <remarks></remarks>
	void Update() 
	{
		
	}
}
