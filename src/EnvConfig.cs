/// <summary>
/// EnvConfig holds the API, CDN, limit and private domain names, and ServerConfig holds a host, a
/// retry count and two timeouts, all of them kept as strings.
/// </summary>
public class EnvConfig
{
	public string ApiDomain
	{
		get;
		set;
	}
	
	public string CdnDomain
	{
		get;
		set;
	}

	/// <summary>
	/// 制限用ドメイン
	/// リソース修復で使用する。
	/// 通常のAPIドメイン(APPIDつき)では通信しないのでここで定義しておく。
	/// </summary>
	/// <value>The limit domain.</value>
	public string LimitDomain
	{
		get;
		set;
	}
	
	public string PrivateDomain
	{
		get;
		set;
	}
}
public class ServerConfig
{
	public string Host
	{
		get;
		set;
	}
	
	public string RetryCount
	{
		get;
		set;
	}
	
	public string TimeoutInSecond
	{
		get;
		set;
	}
	
	public string ConnectionTimeoutInSecond
	{
		get;
		set;
	}
}
