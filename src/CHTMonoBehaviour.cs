using UnityEngine;

/// <summary>
/// The game's base MonoBehaviour: existence checks for plain and Unity objects.
/// </summary>
public class CHTMonoBehaviour : MonoBehaviour
{
	public bool IsExist<T>(T obj)
	{
		return obj != null;
	}

	public bool IsExistUnityObject(Object obj)
	{
		return obj != null;
	}
}
