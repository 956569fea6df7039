/// <summary>
/// A voice file to play: its name and its local path.
/// </summary>
public class CLoadingSoundInfromation
{
	public string m_name;

	public string m_localPath;

	public CLoadingSoundInfromation(string in_name, string in_localPath)
	{
		m_name = in_name;
		m_localPath = in_localPath;
	}
}
