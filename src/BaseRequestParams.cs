/// <summary>
/// The fields every request carries: the session of the last reply, its one-time token and the
/// device's GUID. Every public member goes into the request JSON.
/// </summary>
public class BaseRequestParams
{
	public string sess { get; set; }

	public int ott { get; set; }

	public string gu_id { get; set; }

	public BaseRequestParams()
	{
		sess = NetworkManager.session;
		gu_id = SingletonMonoBehaviour<PersistentDataManager>.Instance.LoadString(SaveKey.Id.GUID.ToString());
	}
}
