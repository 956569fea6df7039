/// <summary>
/// The game's base object: existence checks for plain and Unity objects.
/// </summary>
public class CHTObject
{
	public bool IsExist<T>(T obj)
	{
		return obj != null;
	}

	public bool IsExistUnityObject(UnityEngine.Object obj)
	{
		return obj != null;
	}
}
