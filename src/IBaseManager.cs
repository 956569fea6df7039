/// <summary>
/// A manager that BaseInitializer initializes when a scene starts.
/// </summary>
public interface IBaseManager
{
	void Init();
}
