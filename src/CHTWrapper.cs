/// <summary>
/// Wraps a value so that CHTInstanceManager can keep it.
/// </summary>
public class CHTWrapper<T> : CHTObject
{
	public T value;

	public CHTWrapper(T value)
	{
		this.value = value;
	}
}
