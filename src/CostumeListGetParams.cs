using System.Collections.Generic;
using UnityEngine;
using api.response.data;

///////////////////////////////////////////////////////////
/// <summary>
/// RequestCostumeListGetParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class RequestCostumeListGetParams : BaseRequestParams, IMemoryData
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="RequestCostumeListGetParams"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public RequestCostumeListGetParams(){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the character identifier.
	/// </summary>
	/// <value>The character identifier.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public int character_id{ get; set; }
}

///////////////////////////////////////////////////////////
/// <summary>
/// ResponseCostumeListGetParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ResponseCostumeListGetParams : ResponseBodyParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ResponseCostumeListGetParams"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ResponseCostumeListGetParams (){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the gmd user costume.
	/// </summary>
	/// <value>The gmd user costume.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<CostumeListGetCostume> gmd_user_costume{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the gmd user character.
	/// </summary>
	/// <value>The gmd user character.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CostumeListGetCharacter gmd_user_character{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the asset data.
	/// </summary>
	/// <value>The asset data.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<AssetData> asset_data{ get; set; }
}

///////////////////////////////////////////////////////////
/// <summary>
/// CostumeListGetCostume.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CostumeListGetCostume
{
	/// <summary>
	/// Public fields of the server costume row. Only clothes_id, costume_id and costume_name are
	/// copied into the user data.
	/// </summary>
	public int user_costume_id;
	public int user_id;
	public int character_id;
	public int costume_id;
	public string create_time;
	public string update_time;
	public bool disabled;
	public int clothes_id;
	public string costume_name;
	public int default_flg;

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CostumeListGetCostume"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CostumeListGetCostume (){}
}

///////////////////////////////////////////////////////////
/// <summary>
/// CostumeListGetCharacter.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CostumeListGetCharacter
{
	public int user_character_id;
	public int user_id;
	public int character_id;
	public string character_name;
	public int character_exp;
	public int character_level;
	public int job_class_id;
	public string job_class_name;
	public int costume_id;
	public string create_time;
	public string update_time;
	public bool disabled;

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CostumeListGetCharacter"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CostumeListGetCharacter (){}
}
