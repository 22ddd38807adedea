// Stand-in for the Heyzap ads SDK's Android interstitial: logs what it is asked to do.
using System.Collections.Generic;
using UnityEngine;

public static class HZInterstitialAdAndroid
{
	static readonly HashSet<string> fetched = new();

	public static void show(string tag) => Engine.Log("ad: interstitial " + tag);
	public static void hide() => Engine.Log("ad: interstitial hidden");

	public static void fetch(string tag)
	{
		fetched.Add(tag);
		Engine.Log("ad: interstitial fetched " + tag);
	}

	public static bool isAvailable(string tag) => fetched.Contains(tag);
}
