/// <summary>
/// The player's options, saved under SaveKey.Id.OptionMenuData; a new one holds the defaults.
/// </summary>
public class OptionMenuData : IPersistentData
{
	public float bgmVolume = 1f;

	public float seVolume = 1f;

	/// <summary>0 plays no voice.</summary>
	public float voiceVolume = 1f;

	public bool stageEffectEnabled = true;

	/// <summary>The timing correction in seconds around 0.5, which means none.</summary>
	public float correctionValue = 0.5f;
}
