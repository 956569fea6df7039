using System;
using System.Collections.Generic;

/// <summary>
/// Hands data between screens and APIs in memory: one instance per type, made on first use.
/// </summary>
public class MemoryDataManager : SingletonMonoBehaviour<MemoryDataManager>
{
	private Dictionary<Type, object> data = new Dictionary<Type, object>();

	public T Data<T>() where T : class, com.solvedex.IMemoryData, new()
	{
		object value;
		if (!data.TryGetValue(typeof(T), out value))
		{
			value = new T();
			data[typeof(T)] = value;
		}
		return (T)value;
	}

	public void Set<T>(T value) where T : class, com.solvedex.IMemoryData
	{
		data[typeof(T)] = value;
	}

	public bool ContainsKey<T>() where T : com.solvedex.IMemoryData
	{
		return data.ContainsKey(typeof(T));
	}

	public void Clear<T>() where T : com.solvedex.IMemoryData
	{
		data.Remove(typeof(T));
	}
}
