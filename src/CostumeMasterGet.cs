/*
 * Request and response shapes for fetching costume master data: the request carries a
 * costume_type, and the response holds a list of costume rows. The mascot response has its own row
 * shape, which has no default_flg. Both responses implement IMemoryData so the controller can keep
 * them in memory storage.
 */
using System.Collections.Generic;

public class RequestCostumeMasterGetParams : BaseRequestParams, IMemoryData
{
    public RequestCostumeMasterGetParams()
    {
    }

    public int costume_type { get; set; }
}

public class ResponseCostumeMasterGetParams : ResponseBodyParams, IMemoryData
{
    public ResponseCostumeMasterGetParams()
    {
    }

    public List<CostumeMasterGetData> costume_data { get; set; }
}

/**  ----この下はただのデータ構造記述体 */

public class CostumeMasterGetData
{
    public int costume_id;
    public int clothes_id;
    public int character_id;
    public string costume_name;
    public int version;
    public int default_flg;
}


public class ResponseCostumeMasterMascotGetParams : ResponseBodyParams, IMemoryData
{
	public ResponseCostumeMasterMascotGetParams()
	{
	}
	
	public List<CostumeMasterMascotGetData> costume_data { get; set; }
}
/**  ----この下はただのデータ構造記述体 */


public class CostumeMasterMascotGetData
{
	public int mascot_costume_id;
	public int mascot_clothes_id;
	public int mascot_character_id;
	public string mascot_costume_name;
	public int version;
}
