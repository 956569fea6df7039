/// <summary>
/// Data that PersistentDataManager saves and loads.
/// </summary>
public interface IPersistentData
{
}
