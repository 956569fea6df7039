/// <summary>
/// The gold the last sale earned, for the sell screen.
/// </summary>
public class SaveCardSellData : IMemoryData
{
	public int getGold;
}
