/*
 * Request and response shapes for changing a costume: the request carries one costume_id, and the
 * response returns the user's costumes and character.
 */
using System.Collections.Generic;


public class RequestCostumeSetParams : BaseRequestParams, IMemoryData
{
    public RequestCostumeSetParams()
    {
    }

    public int costume_id { get; set; }
}

public class ResponseCostumeSetParams : ResponseBodyParams
{
    public ResponseCostumeSetParams()
    {
    }

    public List<CostumeListGetCostume> gmd_user_costume { get; set; }
	public CostumeListGetCharacter gmd_user_character { get; set; }
}
