/*
 * Wraps a third-party banner handler: startAds configures a horizontal banner at the top right
 * with slide-in and fade-out animations, then enables and shows it; hideAds only hides it again.
 */
using UnityEngine;

public class AdvertisementManager : MonoBehaviour
{

	public AdvertisementManager ()
	{
	}

	public static void startAds ()
	{
		AdvertisementHandler.Instantiate ("YOUR_APP_ID", AdvertisementHandler.AdvSize.BANNER, AdvertisementHandler.AdvOrientation.HORIZONTAL, AdvertisementHandler.Position.TOP, AdvertisementHandler.Position.RIGHT, false, AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT, AdvertisementHandler.AnimationOutType.FADE_OUT, AdvertisementHandler.LevelOfDebug.LOW);
		AdvertisementHandler.EnableAds ();
		AdvertisementHandler.ShowAds ();
	}

	void hideAds ()
	{
		AdvertisementHandler.HideAds ();
	}

	
}
