using System.Collections.Generic;

/// <summary>
/// Values kept in memory for the whole run, by SaveKey.
/// </summary>
public class CHTInstanceManager : SingletonMonoBehaviour<CHTInstanceManager>
{
	private Dictionary<SaveKey.Id, CHTObject> values = new Dictionary<SaveKey.Id, CHTObject>();

	public bool IsValueExist(SaveKey.Id id)
	{
		return values.ContainsKey(id);
	}

	public void Set(SaveKey.Id id, CHTObject value)
	{
		values[id] = value;
	}

	public T Get<T>(SaveKey.Id id) where T : CHTObject
	{
		CHTObject value;
		values.TryGetValue(id, out value);
		return value as T;
	}
}
