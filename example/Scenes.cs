// The game's five scenes, built in code with the names and inspector values that the scripts
// expect. Art and sound are named placeholders.
using System;
using Assets.scripts;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Base address for the menu's ad popup: its text is read from popup.txt under it, and its
	/// images from the base itself.
	/// </summary>
	public const string Server = "http://www.gamehost.example/racing/";
	// ContinueSystem.cheat in gamePlay, as set in the inspector; off as shipped.
	public static bool cheat;

	/// <summary>
	/// Registration order fixes the indices that --scene and loadedLevel use: mainMenu 0, gamePlay
	/// 1, playerSelect 2, gameOver 3, credits 4. A name added twice keeps its first builder.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("mainMenu", MainMenu);
		Engine.AddScene("gamePlay", GamePlay);
		Engine.AddScene("playerSelect", PlayerSelect);
		Engine.AddScene("gameOver", GameOver);
		Engine.AddScene("credits", Credits);
	}

	/// <summary>
	/// The parent is set before the position, so the numbers are relative to the parent: rockets at
	/// local z -1 under the player at z 1.29 sit at world z 0.29.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The setter runs after AddComponent. This works while a scene builds because Engine.building
	/// holds back Awake until the whole builder has run and every field is filled.
	/// </summary>
	static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
	{
		var c = g.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>
	/// Art and sound exist only as names, and those names are what the screen and log lines print.
	/// </summary>
	static Texture2D Tex(string name) => new Texture2D(1, 1) { name = name };
	static AudioClip Clip(string name, float length = 1) => new AudioClip { name = name, length = length };
	static GUIStyle Style(string name) => new GUIStyle { name = name };
	static GUISkin Skin() => new GUISkin { name = "skin" };
	/// <summary>
	/// Size is the box's full extent on each axis, and the trigger flag decides whether overlaps
	/// send OnTriggerEnter or OnCollisionEnter.
	/// </summary>
	static Collider Box(GameObject g, float x, float y, float z, bool trigger = false) =>
		Add<Collider>(g, c => { c.size = new Vector3(x, y, z); c.isTrigger = trigger; });

	/// <summary>
	/// An inactive object stays registered but is left out of Live, so Find, frames and collisions
	/// skip it until SetActive(true).
	/// </summary>
	static GameObject Inactive(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	// In every scene; MySingleton keeps the first one.
	static void AudioPlayerObject()
	{
		// The root's looping source plays the music, and the child playerO carries a second source
		// that is handed to AudioPlayer.
		var a = Obj("AudioPlayer");
		var o = Obj("playerO", parent: a);
		Add<AudioSource>(o);
		Add<AudioSource>(a, s => { s.clip = Clip("music"); s.loop = true; });
		Add<AudioPlayer>(a, p =>
		{
			p.skin = Skin();
			p.muteTexture = Tex("mute");
			p.unmuteTexture = Tex("unmute");
			p.playerO = o;
			p.buttonSound = Clip("button", 0.2f);
		});
		Add<MySingleton>(a);
		Add<timeSinceStart>(a);
	}

	static void MainMenu()
	{
		AudioPlayerObject();
		Add<GUITexture>(Obj("background", 0.5f, 0.5f), t => t.texture = Tex("menuBackground"));
		var menu = Obj("menu");
		Add<mainMenu>(menu, m => { m.info = Tex("info"); m.pleaseWait = Style("pleaseWait"); m.skin = Skin(); });
		Add<adsControl>(menu);
		Add<adsPopup>(menu, p =>
		{
			p.skin = Skin();
			p.adsURL = Server + "popup.txt";
			p.imgURL = Server;
			p.exitStyle = Style("close");
		});
	}

	// The player rides along z at x 0; traffic drives in the lanes at x -2.2 and 2.2.
	static void GamePlay()
	{
		AudioPlayerObject();
		var fader = Obj("fader", 0.5f, 0.5f);
		Add<GUITexture>(fader, t => t.texture = Tex("fader"));
		var manager = Obj("A_Manager");
		// Each call adds another CountingGUI to the manager, with textures NAME0 and NAME1 and
		// styles NAME and NAMEValue, so GM gets three separate counters.
		CountingGUI Counter(string name, CountingGUI.positions at) => Add<CountingGUI>(manager, c =>
		{
			c.textures = new Texture[] { Tex(name + "0"), Tex(name + "1") };
			c.Positions = at;
			c.UiBox = Style(name);
			c.IntBox = Style(name + "Value");
		});
		Add<GM>(manager, g =>
		{
			g.fader = fader;
			g.gemsSound = Clip("gem", 0.5f);
			g.resume = Style("resume");
			g.restart = Style("restart");
			g.mainMenu = Style("mainMenu");
			g.scoreGUI = Counter("score", CountingGUI.positions.TopLeft);
			g.gemsGUI = Counter("gems", CountingGUI.positions.TopRight);
			g.coinsGUI = Counter("coins", CountingGUI.positions.Right_100);
		});

		var bodyMaterial = new Material { name = "body" };
		var bikeMaterial = new Material { name = "bike" };
		var player = Obj("player", 0, 0.5f, 1.29f);
		player.tag = "Player";
		Box(player, 0.8f, 1, 2);
		Add<AudioSource>(player, s => s.loop = true);
		var body = Obj("body", parent: player);
		Add<Renderer>(body, r => r.material = bodyMaterial);
		var rockets = Inactive(Obj("rockets", 0, 0, -1, player));
		var shield = Inactive(Obj("shield", parent: player));
		Add<Renderer>(Obj("car 1", parent: player), r => r.material = bikeMaterial);
		var spawnPoint = Obj("missile spawn point", 0, 0, 1.5f, player);
		// The wreck is made a prefab: taken out of the scene, it gets no frames or collisions and
		// serves only as the template Player receives as bodyIns.
		var wreck = Obj("bodyIns");
		Add<body>(wreck);
		Add<Rigidbody>(wreck);
		Box(wreck, 0.6f, 0.4f, 1.2f);
		Engine.Prefab(wreck);
		var fire = Inactive(Obj("fireExp"));
		Add<Player>(player, p =>
		{
			p.normalSpeed = Clip("engine");
			p.highSpeed = Clip("boost");
			p.crash = Clip("crash");
			p.rockets = rockets;
			p.bodyIns = wreck;
			p.shield = shield;
			p.body = body;
			p.fireExp = fire;
		});

		// Six level pieces; piece 1 is the road at the start, 2 and 3 bring snow, 4 and 5 rain.
		var pieces = new GameObject[6];
		for (int i = 0; i < pieces.Length; i++)
		{
			// Only piece 1 starts at z 0 and active; the rest wait inactive at z -1000. Each
			// piece's triggers lie at its local z 20 and z 180, each a wall 20 wide, 4 high and 1
			// deep.
			pieces[i] = Obj("level " + i, 0, 0, i == 1 ? 0 : -1000);
			Box(Obj("deActiveTrigger", 0, 0.5f, 20, pieces[i]), 20, 4, 1, true);
			Box(Obj("activeTrigger", 0, 0.5f, 180, pieces[i]), 20, 4, 1, true);
			if (i != 1)
				pieces[i].SetActive(false);
		}
		var snow = Inactive(Obj("snow"));
		var rain = Inactive(Obj("rain"));
		Add<levelGenerator>(player, l => { l.levels = pieces; l.snow = snow; l.rain = rain; });

		Add<speedo>(Obj("SpeedoMeter"));
		Add<ContinueSystem>(Obj("ContinueSystem"), c =>
		{
			// The flag is read when the scene is built, so --cheat has to be set before Start,
			// which Program's argument loop does.
			c.cheat = cheat;
			c.emptyStyle = Style("empty");
			c.background = Style("saveMeBox");
			c.progressEmpty = Style("barEmpty");
			c.progressFull = Style("barFull");
			c.saveMeButton = Style("saveMe");
		});
		Add<TJEarn>(Obj("TapjoyPlugin"), t =>
		{
			t.windowStyle = Style("window");
			t.buttonStyle = Style("button");
			t.headingStyle = Style("heading");
			t.serverStyle = Style("wait");
		});

		// The missile prefab has gravity off, so its Rigidbody keeps whatever velocity it is
		// given.
		var missile = Obj("missile");
		missile.tag = "missile";
		Add<Rigidbody>(missile, r => r.useGravity = false);
		Box(missile, 2, 0.5f, 1);
		Engine.Prefab(missile);
		var missiles = Obj("MissileSystem");
		// With the object at 0,0, the button's screen rect is just the inset: x 700 to 780, and 20
		// to 100 up from the bottom. This is where Joystick looks for touches.
		Add<GUITexture>(missiles, t => { t.texture = Tex("missileButton"); t.pixelInset = new Rect(700, 20, 80, 80); });
		var button = Add<Joystick>(missiles);
		Add<MissileSystem>(missiles, m =>
		{
			m.MissileButton = button;
			m.MissilePrefab = missile;
			m.MissileSpawnPosition = spawnPoint.transform;
			m.MissileSpeed = 2500;
			m.windowStyle = Style("window");
			m.buttonsStyle = Style("button");
			m.headingStyle = Style("heading");
		});

		// The road spans z 0 to 10000 with its top at y 0. The player and the cars sit at y 0.5
		// with height 1, so their centres are 1 away from the road's, and the half-heights also
		// sum to 1. The strict test in Collider.Overlaps finds no overlap, so nothing ever hits
		// the road.
		var road = Obj("road", 0, -0.5f, 5000);
		Box(road, 20, 1, 10000);
		var blast = Engine.Prefab(Obj("blast"));
		for (int i = 0; i < 80; i++)
			foreach (var x in new[] { -2.2f, 2.2f })
			{
				// 80 rows in two lanes give 160 cars, 10 apart in each lane. The right lane starts
				// at z -35 and the left at -40, so row 79 sits at 755 and 750. At x ±2.2 with
				// width 1.6, they miss the player's 0.8-wide box at x 0.
				var car = Obj("traffic car", x, 0.5f, i * 10 - (x > 0 ? 35 : 40));
				car.tag = "traffic";
				Box(car, 1.6f, 1, 3);
				Add<Traffic>(car, t => { t.blastSound = Clip("blast"); t.blastEffect = blast; });
			}

		var gem = Obj("gem", 0, 0.5f, 0);
		Add<collectCoin>(gem);
		Engine.Prefab(gem);
		var gems = Obj("gems");
		Add<spawner>(Obj("gemSpawner"), s => { s.objects = new[] { gem }; s.waitTime = 2; s.yPosition = 0.5f; s.parentTransform = gems.transform; });

		var countdown = Obj("countdown", 0.5f, 0.5f);
		var text = Add<GUIText>(countdown);
		Add<oneTwoThree>(countdown, c => c.guiT = text);
		var hint = Obj("missileHint", 0.5f, 0.2f);
		Add<GUITexture>(hint, t => { t.texture = Tex("missileHint"); t.pixelInset = new Rect(-100, -20, 200, 40); t.enabled = false; });
		Add<missileNoty>(hint);

		Add<playerSwitcher>(Obj("playerSwitcher"), s =>
		{
			s.bodyMaterial = bodyMaterial;
			s.bikeMaterial = bikeMaterial;
			s.bodyTextures = new Texture[] { null, Tex("rider1"), Tex("rider2"), Tex("rider3") };
			s.bikeTextures = new Texture[] { null, Tex("bike1"), Tex("bike2"), Tex("bike3") };
		});
		Add<rotatObject>(Obj("windmill", 8, 0, 50), r => r.speedDirections = new Vector3(0, 2, 0));
		Add<objectsRotation>(Obj("sign", -8, 0, 80), r => r.speed = 1);
		var sky = Obj("sky");
		Add<Renderer>(sky, r => r.material = new Material { name = "sky" });
		Add<offsetChanger>(sky);
		Add<setActive>(Obj("tapToBoost"));
	}

	static void PlayerSelect()
	{
		AudioPlayerObject();
		var players = Obj("Players");
		for (int i = 1; i <= 3; i++)
			Obj("bike " + i, 13 * (i - 1), 0, 0, players);
		// The object is named TapjoyPlugin because TapjoyPlugin.GetTapPoints sends CurrencyEarned
		// to the live object of that name; TJEarn in gamePlay sits on such an object too.
		Add<playerSelect>(Obj("TapjoyPlugin"), p =>
		{
			p.isButtons = true;
			p.selectStyle = Style("select");
			p.prevStyle = Style("previous");
			p.nextStyle = Style("next");
			p.windowStyle = Style("window");
			p.headingStyle = Style("heading");
			p.coinsStyle = Style("coins");
			p.earningStyle = Style("wait");
			p.lockTexture = Tex("lock");
		});
	}

	static void GameOver()
	{
		AudioPlayerObject();
		Add<gameOver>(Obj("gameOver"), g =>
		{
			g.buttonStyle = Style("button");
			g.coinsScore = Style("score");
			g.xpStyle = Style("xp");
			g.levelStyle = Style("level");
		});
	}

	static void Credits()
	{
		AudioPlayerObject();
		Add<credits>(Obj("credits"), c => { c.background = Tex("credits"); c.backButton = Style("back"); });
		Add<secretBox>(Obj("secretBox"), s => s.secretStyle = Style("secret"));
	}
}
