using System.Collections.Generic;
using UnityEngine;
using api.response.data;

///////////////////////////////////////////////////////////
/// <summary>
/// SettingCard.
/// GMD.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class SettingCard
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="SettingCard"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public SettingCard(){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// カードID
	/// Gets or sets the card identifier.
	/// </summary>
	/// <value>The card identifier.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int card_id{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// メンバー位置
	/// Gets or sets the position number.
	/// </summary>
	/// <value>The position number.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int position_number{ get; set; }
}

///////////////////////////////////////////////////////////
/// <summary>
/// ResponseCharacterCardSettingUpdateParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ResponseCharacterCardSettingUpdateParams : ResponseBodyParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ResponseCharacterCardSettingUpdateParams"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ResponseCharacterCardSettingUpdateParams(){
		// Starts with an empty organization and an empty asset list, so a reply that sets neither
		// field still leaves them non-null.
		this.character_organization = new CharacterOrganization();
		this.asset = new List<AssetData>();
	}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the character organization.
	/// </summary>
	/// <value>The character organization.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CharacterOrganization character_organization{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the asset data.
	/// </summary>
	/// <value>The asset.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<AssetData> asset{ get; set; }
}
