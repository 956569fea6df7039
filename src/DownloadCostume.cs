/// <summary>
/// A costume or resource zip to have on the device, at the version the server has.
/// </summary>
public class DownloadCostume : CostumeFile
{
	public int costume_id;
}
