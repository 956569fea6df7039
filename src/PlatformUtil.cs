/*
 * Maps Unity's runtime platform to OSType: iPhone player to iOS, Android to Android, and every
 * other platform, editors included, to Other.
 */
using UnityEngine;

/// <summary>
/// The device's platform.
/// </summary>
public static class PlatformUtil
{
	public enum OSType
	{
		Other = 0,
		iOS = 1,
		Android = 2
	}

	public static OSType OS()
	{
		switch (Application.platform)
		{
			case RuntimePlatform.IPhonePlayer:
				return OSType.iOS;
			case RuntimePlatform.Android:
				return OSType.Android;
			default:
				return OSType.Other;
		}
	}
}
