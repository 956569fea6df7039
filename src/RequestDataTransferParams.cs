
/// <summary>
/// Data-transfer request body. Construction sets both os_id and platform_id to the current OS value
/// and leaves password and change_device_code for the caller to fill.
/// </summary>
public class RequestDataTransferParams : BaseRequestParams, IMemoryData
{
    public RequestDataTransferParams()
    {
        os_id = (int)PlatformUtil.OS();
        platform_id = (int)PlatformUtil.OS();
    }

    public int os_id { get; set; }
    public int platform_id { get; set; }

    public string password { get; set; }
    public string change_device_code { get; set; }
}
