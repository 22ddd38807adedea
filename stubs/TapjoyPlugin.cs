// Stand-in for the Tapjoy offer-wall SDK. It answers unpaid: nothing is earned here.
using UnityEngine;

public static class TapjoyPlugin
{
	// Points earned on the offer wall; only the tests credit any.
	internal static int earned;

	public static void ShowOffers() => Engine.Log("offers: offer wall opened");

	// Sends what was earned to the object named TapjoyPlugin, as the SDK does, and clears it.
	public static void GetTapPoints()
	{
		if (earned == 0)
			return;
		var points = earned;
		earned = 0;
		GameObject.Find("TapjoyPlugin")?.SendMessage("CurrencyEarned", points.ToString());
	}
}
