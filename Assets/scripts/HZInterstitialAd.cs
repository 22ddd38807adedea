/*
 * Forwards interstitial show, hide, fetch and availability calls to the Android plugin, tagged
 * "default" unless another tag is given.
 */
using UnityEngine;

public class HZInterstitialAd : MonoBehaviour
{
	/// <summary>
	/// A call with no arguments binds here, not to the optional-parameter overload.
	/// </summary>
	public static void show()
	{
		show( "default" );

	}

	public static void show( string tag = "default" )
	{	
	     
		HZInterstitialAdAndroid.show( tag );
	
	}
	

	public static void hide()
	{	
		HZInterstitialAdAndroid.hide();

	}

	public static void fetch()
	{
		fetch( "default" );

	}
	

	public static void fetch( string tag = "default" )
	{	
		HZInterstitialAdAndroid.fetch( tag );

	}


	public static bool isAvailable()
	{
		return isAvailable( "default" );
	}

	public static bool isAvailable( string tag = "default" )
	{	
		return HZInterstitialAdAndroid.isAvailable( tag );

	}
}
