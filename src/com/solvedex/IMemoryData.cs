namespace com.solvedex
{
	/// <summary>
	/// Data that MemoryDataManager keeps in memory, one instance per type.
	/// </summary>
	public interface IMemoryData
	{
	}
}
