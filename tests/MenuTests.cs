/*
 * Drives the main menu scene through Game's command strings and checks the results in the scene
 * name, PlayerPrefs, the engine's quit flag, and the lines logged or drawn. Each scenario begins
 * with Start, which clears the served responses, so tests that serve a file fill web after Start
 * and before the wait whose frames let the menu fetch it. Engine.Load(0) reloads the menu within
 * the same run, keeping PlayerPrefs, so tests can check what the menu remembers between visits.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	/// <summary>
	/// The local proxy in Game answers these URLs from web; a URL missing from web gets a 404.
	/// </summary>
	const string Settings = Scenes.Server + "settings.txt", Popup = Scenes.Server + "popup.txt";

	/// <summary>
	/// The settings file alternates key lines and value lines. The asserts map heyzap to heyzapAds,
	/// admob to admobAds, id to AMI, and the last entry of places to GE. ToLower turns bool's
	/// "True" or "False" into the lower-case text the game compares.
	/// </summary>
	static void Serve(bool heyzap) => web[Settings] =
		$"admob\ntrue\nchartboost\nfalse\nheyzap\n{heyzap.ToString().ToLower()}\nadmobInter\ntrue\nid\nAMI-7\nplaces\n01,02,03\n";

	[Fact]
	public void StartOpensTheRaceWhoseCountdownReachesGo()
	{
		Start("mainMenu", "wait 0.1", "click 400 160", "wait 2.6");
		Assert.Equal("gamePlay", Scene);
		Assert.True(Shows("text countdown \"GO!\""));
		Assert.Equal(1, PlayerPrefs.GetInt("playerNum"));
		Assert.Equal("lock", PlayerPrefs.GetString("bike3"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.True(PlayerPrefs.HasKey("gems"));
	}

	[Fact]
	public void SelectOpensBikeSelectAndEscapeQuitsAfterThreeSeconds()
	{
		Start("mainMenu", "click 400 210");
		Assert.Equal("playerSelect", Scene);
		// Escape alone quits only after a delay: the game is still running at 2.8 s and has quit
		// by 3.1 s. A second Escape quits at once.
		Start("mainMenu", "press Escape", "wait 2.8");
		Assert.False(Engine.quit);
		Do("wait 0.3");
		Assert.True(Engine.quit);
		Start("mainMenu", "press Escape", "press Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundButtonTurnsButtonClicksOffAndOn()
	{
		// The click at 600 320 is the sound toggle. The button at 400 265 logs "sound: button"
		// only while sound is on.
		Start("mainMenu", "click 600 320");
		Assert.Equal(0, PlayerPrefs.GetInt("audioLis"));
		Assert.True(AudioListener.pause);
		Do("click 400 265");
		Assert.False(Logged("sound: button"));
		Do("click 600 320", "click 400 265");
		Assert.Equal(1, PlayerPrefs.GetInt("audioLis"));
		Assert.True(Logged("sound: button"));
	}

	[Fact]
	public void GameLockQuitsOnlyWhenTheFileSaysTrue()
	{
		Start("mainMenu");
		// Only a first line of exactly "true" quits. The third case shows that "true " with a
		// trailing space keeps the game running.
		web[Lock] = "true\n";
		Do("wait 0.1");
		Assert.True(Engine.quit);
		Start("mainMenu");
		web[Lock] = "false";
		Do("wait 0.1");
		Assert.False(Engine.quit);
		// More than one log line within 0.1 s (six frames) means the lock file is checked
		// repeatedly, not once.
		Assert.True(Count("Game Lock Is = false") > 1);
		Start("mainMenu");
		web[Lock] = "true ";
		Do("wait 0.1");
		Assert.False(Engine.quit);
	}

	[Fact]
	public void AdSwitchesAreStoredAndOfflineTurnsAdsOff()
	{
		Start("mainMenu");
		Serve(true);
		Do("wait 0.1");
		Assert.Equal("true", PlayerPrefs.GetString("heyzapAds"));
		Assert.Equal("false", PlayerPrefs.GetString("chartboost"));
		Assert.Equal("true", PlayerPrefs.GetString("admobAds"));
		Assert.Equal("AMI-7", PlayerPrefs.GetString("AMI"));
		Assert.Equal("03", PlayerPrefs.GetString("GE"));
		Assert.Equal("show", PlayerPrefs.GetString("FT"));
		// The "quit" command turns FT from "show" to "true".
		Do("quit");
		Assert.Equal("true", PlayerPrefs.GetString("FT"));
		// Start clears web, so the settings request gets a 404. The game then treats ads as off
		// and stores heyzapAds as "false".
		Start("mainMenu", "wait 0.1");
		Assert.Equal("false", PlayerPrefs.GetString("heyzapAds"));
		Assert.True(Logged("All Ads Are Disabled"));
	}

	[Fact]
	public void AdButtonShowsAnInterstitialOnlyWhenHeyzapIsOn()
	{
		Start("mainMenu");
		Serve(false);
		Do("wait 0.1", "click 400 265");
		Assert.False(Logged("ad: interstitial"));
		Start("mainMenu");
		Serve(true);
		Do("wait 0.1", "click 400 265");
		Assert.True(Logged("ad: interstitial default"));
	}

	[Fact]
	public void BannerShowsTopRight()
	{
		AdvertisementManager.startAds();
		Assert.True(Logged("ad: banner BANNER HORIZONTAL TOP RIGHT in SLIDE_IN_LEFT out FADE_OUT"));
	}

	[Fact]
	public void PopupOpensTheStoreAndStaysClosedForItsId()
	{
		Start("mainMenu");
		web[Popup] = "true\n4\npromo.png\ncom.example.game\ninternal\n";
		web[Scenes.Server + "promo.png"] = "png";
		Do("wait 0.1");
		// The image is centred on the 800×480 screen: (800 − 533) / 2 ≈ 133 and (480 − 320) / 2 =
		// 80.
		Assert.True(Shows("image 133,80 533x320 \"\" promo.png"));
		// The Start button's spot at 400 160 lies inside the popup, so that click leaves the scene
		// unchanged. The click at 300 300 hits the image and opens the store.
		Do("click 400 160", "click 300 300");
		Assert.Equal("mainMenu", Scene);
		Assert.True(Logged("url: market://details?id=com.example.game"));
		Assert.False(Shows("promo.png"));
		Assert.Equal(4, PlayerPrefs.GetInt("adID"));
		// After a reload the stored adID equals the served id 4, so the popup stays hidden.
		Engine.Load(0);
		Do("wait 0.1");
		Assert.False(Shows("promo.png"));
	}

	[Fact]
	public void PopupClosesWithItsXOrEscapeAndOpensAnExternalLink()
	{
		Start("mainMenu");
		web[Popup] = "true\n5\npromo.png\nhttp://example.com/game\nexternal\n";
		web[Scenes.Server + "promo.png"] = "png";
		// The point 645 100 lies near the image's top-right corner at 666 80, where the close X
		// sits.
		Do("wait 0.1", "click 645 100");
		Assert.False(Shows("promo.png"));
		Assert.Equal(5, PlayerPrefs.GetInt("adID"));
		// A new id makes the popup show again after the reload.
		web[Popup] = web[Popup].Replace("5", "6");
		Engine.Load(0);
		Do("wait 0.1", "press Escape");
		Assert.False(Shows("promo.png"));
		Assert.Equal(6, PlayerPrefs.GetInt("adID"));
		Assert.False(Logged("url:"));
		web[Popup] = web[Popup].Replace("6", "7");
		Engine.Load(0);
		Do("wait 0.1", "click 300 300");
		Assert.True(Logged("url: http://example.com/game"));
	}
}
