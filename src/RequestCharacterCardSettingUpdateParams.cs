using System.Collections.Generic;
using UnityEngine;

///////////////////////////////////////////////////////////
/// <summary>
/// RequestCharacterCardSettingUpdateParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class RequestCharacterCardSettingUpdateParams : RequestBaseTutorialParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="RequestCharacterCardSettingUpdateParams"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public RequestCharacterCardSettingUpdateParams():base(){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the character identifier.
	/// </summary>
	/// <value>The character_id.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int character_id{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the organization number.
	/// </summary>
	/// <value>The organization_no.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int organization_no{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the cards to set.
	/// </summary>
	/// <value>The set_card.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<SettingCard> set_card{ get; set; }
}
