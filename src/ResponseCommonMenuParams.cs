using System.Collections.Generic;
using UnityEngine;
using api.response.data;

///////////////////////////////////////////////////////////
/// <summary>
/// ResponseCommonMenuParams.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class ResponseCommonMenuParams : ResponseBodyParams
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="ResponseCommonMenuParams"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public ResponseCommonMenuParams(){}

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the new notification.
	/// </summary>
	/// <value>The new notification.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public NewNotification new_notification{ get; set; }

	///////////////////////////////////////////////////////////
	/// <summary>
	/// Gets or sets the home lines of the 2D characters.
	/// </summary>
	/// <value>The home lines.</value>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public List<CMessageInformation> message_information{ get; set; }
}
