using UnityEngine;

/// <summary>
/// One instance per type: the one in the scene, or a new one on its own object kept across scenes.
/// </summary>
public class SingletonMonoBehaviour<T> : CHTMonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					GameObject obj = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(obj);
					instance = obj.AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
