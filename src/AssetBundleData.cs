/// <summary>
/// One asset bundle to fetch (url and version on the CDN) and, for a sprite, the atlas and image
/// to show on it.
/// </summary>
public class AssetBundleData
{
	public string url;

	public int version;

	public string atlasName;

	public string imageName;

	public UISprite sprite;
}
