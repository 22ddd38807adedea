// Stand-in for the banner ads SDK: keeps the banner's settings and logs what it shows.
using UnityEngine;

public static class AdvertisementHandler
{
	public enum AdvSize { BANNER }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { TOP, RIGHT }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	static string banner;
	static bool enabled;

	public static void Instantiate(string appId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal,
		bool test, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
	{
		banner = $"{size} {orientation} {vertical} {horizontal} in {animationIn} out {animationOut}";
	}

	public static void EnableAds() => enabled = true;

	public static void ShowAds()
	{
		if (enabled && banner != null)
			Engine.Log("ad: banner " + banner);
	}

	public static void HideAds() => Engine.Log("ad: banner hidden");
}
