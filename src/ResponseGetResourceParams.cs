using System.Collections.Generic;

/// <summary>
/// The versions of the resource zips.
/// </summary>
public class ResponseGetResourceParams : ResponseBodyParams, IMemoryData
{
	public List<api.response.data.ResourceData> resource_datas { get; set; }
}
