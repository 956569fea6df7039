using System.Collections.Generic;
using api.response.data;

/// <summary>
/// Reply of the deck save: every deck slot of the user as the server now holds them.
/// </summary>
public class ResponseSetDeckParams : ResponseBodyParams
{
	public List<UserDeck> gmd_user_deck { get; set; }
}
