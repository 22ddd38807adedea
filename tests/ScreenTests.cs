/*
 * Checks the gameOver, playerSelect and credits screens by seeding PlayerPrefs, clicking fixed
 * screen points and reading the drawn text and stored values. Clicks at 100 440 and 700 440 on
 * gameOver lead to a new race and to the menu. The bike-select tests buy bikes with coins or
 * through the simulated offer wall. The credits test opens a hidden code box that can change or
 * clear PlayerPrefs.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ScreenTests
{
	/// <summary>
	/// Progress is written after Start, and the gameOver screen shows it after the next frame runs.
	/// </summary>
	static void Progress(float xp)
	{
		PlayerPrefs.SetInt("score", 120);
		PlayerPrefs.SetInt("hScore", 300);
		PlayerPrefs.SetInt("gems", 4);
		PlayerPrefs.SetInt("level", 2);
		PlayerPrefs.SetFloat("xp", xp);
	}

	[Fact]
	public void GameOverShowsProgressAndRaceAgainResetsFullXp()
	{
		Start("gameOver");
		Progress(100);
		// A slowed timeScale is set so the test can check that racing again restores it to 1.
		Time.timeScale = 0.7f;
		Do("wait 0");
		Assert.True(Shows("\"LEVEL: 2\"") && Shows("\"XP: 100%\"") && Shows("\"Gems: 4\""));
		Assert.True(Shows("\"Score: 120\"") && Shows("\"High Score: 300\""));
		Do("click 100 440");
		Assert.Equal("gamePlay", Scene);
		Assert.Equal(0, PlayerPrefs.GetFloat("xp"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverMainMenuKeepsXpAndRaceAgainKeepsPartXp()
	{
		Start("gameOver");
		Progress(100);
		Do("click 700 440");
		Assert.Equal("mainMenu", Scene);
		Assert.Equal(100, PlayerPrefs.GetFloat("xp"));
		Start("gameOver");
		Progress(60);
		Do("click 100 440");
		Assert.Equal(60, PlayerPrefs.GetFloat("xp"));
	}

	[Fact]
	public void BikeSelectUnlocksWithCoinsAndStoresTheBike()
	{
		Start("mainMenu", "wait 0.1");
		PlayerPrefs.SetInt("coins", 12);
		Do("click 400 210", "click 750 240");
		Assert.True(Shows("\"Unlock For 5 Coins\"") && Shows("image 193,93 415x185 \"\" lock"));
		Do("wait 1");
		// Each bike sits 13 further left, so bike n puts Players at x = −13 × (n − 1). Right from
		// bike 1 gives −13, and left from bike 1 wraps to bike 3 at −26.
		Assert.Equal(-13, At("Players").x);
		Do("click 400 400");
		Assert.True(Shows("\"Are You Sure To Unlock This.?\""));
		Do("click 300 200");
		Assert.Equal("unlock", PlayerPrefs.GetString("bike2"));
		// Confirming at 300 200 unlocks bike2 for 5 coins: 12 − 5 = 7.
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
		Assert.True(Shows("\"Coins: 7\""));
		// Choosing an unlocked bike stores playerNum and returns to the menu without further cost.
		Do("click 400 400", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("playerNum"));
		Assert.Equal("mainMenu", Scene);
		Assert.True(PlayerPrefs.GetString("bike2") == "unlock" && PlayerPrefs.GetInt("coins") == 7);
	}

	[Fact]
	public void LockedBikeCostsTenAndWithoutCoinsOpensTheOfferWall()
	{
		Start("playerSelect");
		PlayerPrefs.SetInt("coins", 7);
		Do("click 50 240", "wait 1");
		Assert.Equal(-26, At("Players").x);
		Assert.True(Shows("\"Unlock For 10 Coins\""));
		Do("click 400 400");
		Assert.Equal("playerSelect", Scene);
		Assert.True(Shows("\"No Enough Coins.! Want More Coins.?\""));
		// The click at 500 200 declines the offer. The click at 300 200 accepts it and opens the
		// offer wall.
		Do("click 500 200");
		Assert.False(Shows("Want More"));
		Do("click 400 400", "click 300 200");
		Assert.True(Logged("offers: offer wall opened") && Shows("Please Wait"));
		TapjoyPlugin.earned = 5;
		// Earned coins are added to the balance: 7 + 5 = 12. Bike3 stays locked, and choosing it
		// leaves playerNum at 1.
		Assert.True(Until(() => PlayerPrefs.GetInt("coins") == 12, 15));
		Assert.Equal("lock", PlayerPrefs.GetString("bike3"));
		Do("click 750 240", "click 400 400");
		Assert.Equal(1, PlayerPrefs.GetInt("playerNum"));
		Start("playerSelect", "press Escape");
		Assert.Equal("mainMenu", Scene);
	}

	[Fact]
	public void CreditsGoBackToTheMenu()
	{
		Start("credits", "click 200 420");
		Assert.Equal("mainMenu", Scene);
		Assert.True(Logged("sound: button"));
	}

	[Fact]
	public void SecretBoxOpensAfterSixTapsAndTakesItsCodes()
	{
		Start("mainMenu", "wait 0.1");
		Engine.Load(Engine.SceneIndex("credits"));
		PlayerPrefs.SetInt("coins", 3);
		for (int i = 0; i < 5; i++)
			Do("click 400 300");
		Assert.False(Shows("Put Code Here"));
		// Five taps at 400 300 do nothing visible, and the sixth opens the code box.
		Do("click 400 300");
		Assert.True(Shows("Put Code Here"));
		Do("type OPEN_CODE_PLACEHOLDER", "click 400 200");
		Assert.False(Shows("Put Code Here"));
		for (int i = 0; i < 6; i++)
			Do("click 400 300");
		Assert.False(Shows("Legel"));
		Do("type nothing", "click 400 200");
		// A code the game does not know keeps the box open with this message.
		Assert.True(Shows("\" Please Provide A Legel Code\""));
		Do("click 200 420", "wait 0.1");
		// The first code typed leaves 50000 coins once the menu loads.
		Assert.Equal(50000, PlayerPrefs.GetInt("coins"));
		Engine.Load(Engine.SceneIndex("credits"));
		for (int i = 0; i < 6; i++)
			Do("click 400 300");
		Do("type data", "click 400 200");
		// The code "data" deletes the stored keys. The menu then writes its first-launch defaults
		// again, including gems and a locked bike2.
		Assert.False(PlayerPrefs.HasKey("coins") || PlayerPrefs.HasKey("audioLis"));
		Do("click 200 420", "wait 0.1");
		Assert.True(PlayerPrefs.HasKey("gems") && PlayerPrefs.GetString("bike2") == "lock");
	}
}
