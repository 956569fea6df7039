/// <summary>
/// The version of a character's clothes (or of a resource zip, under its pseudo character id) on the device.
/// </summary>
public class CostumeFile
{
	public int character_id;

	public int cloth_id;

	public int version;
}
