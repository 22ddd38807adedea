/*
 * Runs races in the gamePlay scene under scripted input and checks movement, sounds, screen text,
 * level pieces, crash handling, save-me costs, missiles and xp. Several tests write PlayerPrefs
 * right after Start and before any wait, so the scene reads the new values on its first frames.
 * Crashes come from holding RightArrow for 2 s after the countdown. The offer wall is simulated by
 * setting TapjoyPlugin.earned and waiting.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RaceTests
{
	static GM Manager => GameObject.Find("A_Manager").GetComponent<GM>();
	/// <summary>
	/// An object counts as active here exactly when GameObject.Find returns it.
	/// </summary>
	static bool Active(string name) => GameObject.Find(name) != null;

	[Fact]
	public void RaceCountsDownRidesBoostsSteersAndCollectsGems()
	{
		Start("gamePlay");
		// The player number is set before the first frame runs, so the rider chosen later is
		// rider2.
		PlayerPrefs.SetInt("playerNum", 2);
		var car = GameObject.Find("traffic car").transform;
		Do("wait 2");
		// The player is still at its start z of 1.29 after 2 s, during the countdown. The score
		// later equals z − 1.29, rounded.
		Assert.Equal(1.29f, At("player").z, 3);
		Do("wait 1");
		Assert.True(Shows("texture missileHint"));
		Assert.True(At("player").z > 5);
		Engine.held.Add(KeyCode.UpArrow);
		Do("wait 1");
		Assert.True(Active("rockets") && Logged("sound: boost"));
		Assert.True(int.Parse(Engine.screen.Single(e => e.StartsWith("box 10,420")).Split('"')[1]) > 30);
		Engine.held.Clear();
		Do("wait 8");
		Assert.False(Active("rockets"));
		Assert.True(Logged("sound: gem pitch 1.1"));
		Assert.True(Shows($"\"{Mathf.RoundToInt(At("player").z - 1.29f)}\" scoreValue"));
		Assert.Contains(Engine.Objects(), o => o.StartsWith("player Player (0.0, 0.5, "));
		Assert.Contains(Engine.Objects(), o => o.StartsWith("body") && o.EndsWith("rider2"));
		// 5 * 11 - 40 = 15, so the traffic car must have moved past z 15.
		Assert.True(car.position.z > 5 * 11 - 40);
		Assert.False(Shows("texture missileHint"));
		Assert.True(Until(() => Active("snow"), 15));
		Assert.False(Active("tapToBoost"));
		Assert.True(GameObject.Find("windmill").transform.eulerAngles.y > 10);
		Assert.True(GameObject.Find("sky").renderer.material.mainTextureOffset.x > 1);
		Do("hold LeftArrow 0.5");
		// Holding LeftArrow for half a second moves the player below x -0.4.
		Assert.True(At("player").x < -0.4f);
		Assert.False(Logged("exception"));
	}

	[Fact]
	public void OnAndroidTouchBoostsAndTiltSteers()
	{
		Start("gamePlay");
		Application.platform = RuntimePlatform.Android;
		// On Android a touch at 100 100 boosts, and x stays 0, so touching does not steer. The
		// touch at 740 420 presses the on-screen button once, and tilt steers right.
		Do("wait 3", "touch 100 100 0.5");
		Assert.True(Logged("sound: boost"));
		Assert.Equal(0, At("player").x, 3);
		Do("touch 740 420 0.1");
		Assert.Equal(1, Count("Pressed"));
		Do("tilt 0.4", "wait 0.5");
		Assert.True(At("player").x > 0.5f);
	}

	[Fact]
	public void GemPitchRisesOverFiveGemsThenStartsAgain()
	{
		Start("gamePlay", "wait 0.1");
		for (int i = 0; i < 7; i++)
			Manager.sendGem();
		var sounds = Engine.log.Where(l => l.StartsWith("sound: gem")).ToArray();
		Assert.Equal(new[] { "sound: gem pitch 1.1", "sound: gem pitch 1.2", "sound: gem pitch 1.3", "sound: gem pitch 1.4",
			"sound: gem pitch 1.5", "sound: gem", "sound: gem pitch 1.1" }, sounds);
	}

	[Fact]
	public void LevelPiecesArePlacedAheadInTurnWithSnowThenRain()
	{
		Start("gamePlay", "wait 0.1");
		var player = GameObject.Find("player");
		var levels = player.GetComponent<levelGenerator>().levels;
		// Each activeTrigger places the next level piece 361.875 further ahead. The first places
		// levels[2] at 361.875 and the second places levels[3] at 723.75. The fifth wraps to
		// levels[1] at 5 × 361.875 = 1809.375. Enter sends every trigger, then runs one frame.
		var on = Engine.Prefab(new GameObject("activeTrigger")).AddComponent<Collider>();
		var off = Engine.Prefab(new GameObject("deActiveTrigger")).AddComponent<Collider>();
		void Enter(params Collider[] triggers)
		{
			foreach (var t in triggers)
				player.SendMessage("OnTriggerEnter", t);
			Do("wait 0");
		}
		Enter(on, off);
		Assert.Equal(361.875f, levels[2].transform.position.z);
		Assert.True(levels[1].activeSelf && Active("snow"));
		Enter(off, on, off);
		// deActiveTrigger hides the pieces already passed. Snow comes with levels[1], rain appears
		// after the third piece, and neither remains after the fifth.
		Assert.False(levels[1].activeSelf || levels[2].activeSelf);
		Assert.Equal(723.75f, levels[3].transform.position.z);
		Enter(on, off);
		Assert.True(Active("rain") && !Active("snow"));
		Enter(on, off, on, off);
		Assert.Equal(1809.375f, levels[1].transform.position.z);
		Assert.True(levels[1].activeSelf);
		Assert.False(levels[5].activeSelf || Active("rain"));
	}

	[Fact]
	public void PauseMenuResumesRestartsOrLeavesSavingProgress()
	{
		Start("gamePlay");
		PlayerPrefs.SetString("heyzapAds", "true");
		PlayerPrefs.SetInt("coins", 3);
		PlayerPrefs.SetInt("missiles", 0);
		Do("wait 3", "press M", "click 200 280", "wait 1", "press Escape");
		Assert.True(Shows("\"\" resume"));
		var z = At("player").z;
		Do("wait 1");
		// While paused the player's z does not change.
		Assert.Equal(z, At("player").z);
		Do("press Escape", "press Escape", "click 400 210", "wait 1");
		Assert.True(At("player").z > z + 5);
		Assert.Equal(1, Count("ad: interstitial"));
		Do("press Escape", "click 400 265");
		Assert.Equal(2, Count("scene: gamePlay"));
		// The score is saved on restart. About 2 s of riding after z puts it between z + 8 and z +
		// 12, and the high score follows it.
		Assert.InRange(PlayerPrefs.GetInt("score"), z + 8, z + 12);
		Assert.Equal(PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("hScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("coins"));
		PlayerPrefs.SetInt("coins", 9);
		Do("wait 3", "press Escape", "click 400 320");
		Assert.Equal("mainMenu", Scene);
		// Leaving for the menu does not write coins, so the value 9 set by the test survives.
		Assert.Equal(9, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void InterstitialsShowOnFirstCrashAndOnReturnToTheApp()
	{
		Start("gamePlay");
		PlayerPrefs.SetString("heyzapAds", "true");
		Do("wait 3", "app pause");
		// Pausing the app shows no ad. Returning shows one, and the first crash shows a second.
		Assert.False(Logged("ad:"));
		Do("app resume");
		Assert.Equal(1, Count("ad: interstitial"));
		Do("hold RightArrow 2");
		Assert.Equal(2, Count("ad: interstitial"));
	}

	[Fact]
	public void CrashSavesProgressAndSaveMeCostsOneThenThreeThenFiveCoins()
	{
		Start("gamePlay");
		PlayerPrefs.SetInt("coins", 9);
		PlayerPrefs.SetInt("level", 1);
		// Holding RightArrow for 2 s crashes the bike.
		Do("wait 3", "hold RightArrow 2");
		Assert.True(Logged("sound: crash"));
		var score = PlayerPrefs.GetInt("score");
		Assert.True(score > 10);
		// At level 1 the xp is score * 100 / 4000 in integer math; for example, a score of 250
		// gives 6.
		Assert.Equal(score * 100 / 4000, PlayerPrefs.GetFloat("xp"));
		Assert.Equal(score, PlayerPrefs.GetInt("hScore"));
		Assert.True(Shows("\"Save Me By 1 Coin\""));
		// Save-me costs rise with each use: 9 − 1 = 8, then 8 − 3 = 5, then 5 − 5 = 0 coins.
		Do("click 400 260", "wait 0");
		Assert.Equal(8, PlayerPrefs.GetInt("coins"));
		Assert.True(Active("shield") && Active("body"));
		// The shield from a revival ends within 4.5 s.
		Assert.True(Until(() => !Active("shield"), 4.5f));
		Assert.True(Until(() => Shows("\"Save Me By 3 Coins\""), 5));
		Do("click 400 260");
		Assert.True(Until(() => Shows("\"Save Me By 5 Coins\""), 10));
		Do("click 400 260");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.Equal("gamePlay", Scene);
	}

	[Fact]
	public void SaveMeTimesOutToGameOver()
	{
		Start("gamePlay", "wait 3", "hold RightArrow 2");
		// With no coins the save-me offer lasts between 4 and 6 s before gameOver.
		Assert.False(Until(() => Scene == "gameOver", 4));
		Assert.True(Until(() => Scene == "gameOver", 2));
		Assert.True(Logged("Player Dead"));
	}

	[Fact]
	public void FreeCoinsDialogCancelGetAndEarnedCoins()
	{
		// With no coins, save-me opens "Get coins". The click at 500 250 cancels it, and the click
		// at 200 250 opens the offer wall. The wall waits between 20 and 24 s for earnings before
		// gameOver.
		Start("gamePlay", "wait 3", "hold RightArrow 2", "click 400 260");
		Assert.True(Shows("\"Get coins\""));
		Do("click 500 250");
		Assert.True(Until(() => Scene == "gameOver", 1));

		Start("gamePlay", "wait 3", "hold RightArrow 2", "click 400 260", "click 200 250");
		Assert.True(Logged("offers: offer wall opened"));
		Assert.True(Shows("Please Wait"));
		Assert.False(Until(() => Scene == "gameOver", 20));
		Assert.True(Until(() => Scene == "gameOver", 4));

		Start("gamePlay", "wait 3", "hold RightArrow 2", "click 400 260", "click 200 250");
		// Seven earned coins arrive within 5 s, and saving then costs one, leaving 6.
		TapjoyPlugin.earned = 7;
		Do("wait 5");
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
		Assert.True(Shows("\"Save Me By 1 Coin\""));
		Do("click 400 260", "wait 1");
		Assert.Equal(6, PlayerPrefs.GetInt("coins"));
		Assert.True(Logged("Player Saved") && Scene == "gamePlay");
	}

	[Fact]
	public void MissilesBlowUpCarsAndRunOutAfterFive()
	{
		// M fires a missile, and the blast removes traffic cars, leaving 159.
		Start("gamePlay", "wait 3", "press M", "hold RightArrow 0.7", "press M", "wait 1");
		Assert.True(Logged("sound: blast"));
		Assert.Equal(159, Engine.Objects().Count(o => o.StartsWith("traffic car")));
		Do("press M", "press M", "press M", "press M");
		// When the missiles run out, the game pauses and offers 20 missiles. Buying them costs the
		// single earned coin, 1 → 0.
		Assert.True(Shows("Get 20 Missiles"));
		Assert.Equal(0, PlayerPrefs.GetInt("missiles"));
		Assert.True(GM.pause);
		Do("click 200 280");
		Assert.True(Shows("\"Get Coins\""));
		Do("click 500 250");
		Assert.False(GM.pause);
		Do("press M", "click 200 280", "click 200 250");
		TapjoyPlugin.earned = 1;
		Do("wait 4");
		Assert.True(Shows("Get 20 Missiles"));
		Do("click 200 280");
		Assert.Equal(20, PlayerPrefs.GetInt("missiles"));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.False(GM.pause);
		Do("press M");
		Assert.Equal(8, Count("Pressed"));
	}

	[Fact]
	public void CheatSetsFiveCoinsWithGOrThreeTouches()
	{
		Start("gamePlay", "press G");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		// G and three touches grant coins only while the cheat flag is set. Both set coins to 5
		// rather than adding to them.
		GameObject.Find("ContinueSystem").GetComponent<ContinueSystem>().cheat = true;
		Do("press G");
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));
		PlayerPrefs.SetInt("coins", 0);
		Engine.touches.AddRange(new[] { new Vector2(1, 1), new Vector2(2, 2), new Vector2(3, 3) });
		Do("wait 0");
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void AccidentAddsXpByLevelAndKeepsTheHighScore()
	{
		// Xp places the player at z 2001.29, which gives a score of 2000.01.29 − 1.29 = 2000, then
		// forces an accident and returns the stored xp.
		float Xp(int level, float xp, int hScore)
		{
			Start("gamePlay");
			PlayerPrefs.SetInt("level", level);
			PlayerPrefs.SetFloat("xp", xp);
			PlayerPrefs.SetInt("hScore", hScore);
			Do("wait 0.1");
			GameObject.Find("player").transform.position = new Vector3(0, 0.5f, 2001.29f);
			Do("wait 0");
			Manager.Accident();
			return PlayerPrefs.GetFloat("xp");
		}
		// At level 1, 2000 adds 50 xp (2000 × 100 / 4000). At level 3 it adds 25, and the larger
		// stored high score is kept. From 90 at level 2, xp stops at 100 and the level becomes 3.
		Assert.Equal(50, Xp(1, 0, 0));
		Assert.Equal(2000, PlayerPrefs.GetInt("hScore"));
		Assert.Equal(35, Xp(3, 10, 5000));
		Assert.Equal(5000, PlayerPrefs.GetInt("hScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.Equal(100, Xp(2, 90, 0));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
	}
}
