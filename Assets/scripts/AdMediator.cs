using UnityEngine;

public class AdMediator : MonoBehaviour
{
	/// <summary>
	/// Shows the Heyzap interstitial when the ad switches that adsControl stored allow it.
	/// </summary>
	public static void showInterstitial()
	{
		if (PlayerPrefs.GetString("heyzapAds") == "true") {
			HZInterstitialAd.show();
		}
	}
}
