// The engine host's part: builds the scenes, starts one, then runs the commands read from
// standard input, one a line, and prints what the game logs and draws.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// The defaults start scene index 0 with preferences in playerprefs.txt. --scene and
		// --prefs take the next argument as their value and skip past it, and any argument not
		// listed here is ignored.
		string scene = "0", prefs = "playerprefs.txt";
		for (int i = 0; i < args.Length; i++)
			if (args[i] == "--scene")
				scene = args[++i];
			else if (args[i] == "--prefs")
				prefs = args[++i];
			else if (args[i] == "--cheat")
				Scenes.cheat = true;
			else if (args[i] == "--android")
				Application.platform = RuntimePlatform.Android;
		Engine.output = Console.WriteLine;
		Start(scene, prefs);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
		if (!Engine.quit)
			Application.Quit();
		return 0;
	}

	public static void Start(string scene, string prefs)
	{
		Engine.Reset(prefs);
		Scenes.Register();
		// A number is taken as a scene index and anything else as a scene name, so with the order
		// in Scenes.Register, "gamePlay" and "1" load the same scene.
		Engine.Load(int.TryParse(scene, out var index) ? index : Engine.SceneIndex(scene));
	}

	static void Frames(float seconds)
	{
		// Seconds become frames at 60 per second, rounded, with at least one: wait 0.5 runs 30
		// frames and wait 0 runs one. The loop stops early once the game quits.
		for (int n = Math.Max(1, (int)Math.Round(seconds * 60)); n > 0 && !Engine.quit; n--)
			Engine.Step();
	}

	// The input's frames, then one more, so that the screen shows what the input did.
	static void Hold(KeyCode key, float seconds)
	{
		// The key is both held and pressed in the first frame. Engine.Step clears down after that
		// frame, so the press is seen once while held lasts the whole time.
		Engine.held.Add(key);
		Engine.down.Add(key);
		Frames(seconds);
		Engine.held.Remove(key);
		Engine.up.Add(key);
		Frames(2 / 60f);
	}

	public static void Command(string line)
	{
		// Text after # is dropped, so a blank or comment-only line gives no words and falls to the
		// empty case.
		var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		KeyCode Key() => Enum.Parse<KeyCode>(w[1], true);
		switch (w.Length == 0 ? "" : w[0])
		{
			case "":
				break;
			case "wait":
				Frames(Number(1));
				break;
			case "press":
				Hold(Key(), 0);
				break;
			case "hold":
				Hold(Key(), Number(2));
				break;
			case "click":
				Engine.click = new Vector2(Number(1), Number(2));
				Frames(2 / 60f);
				break;
			case "type":
				// The rest of the words are joined with single spaces and wait in Engine.typed
				// until the next GUI.TextField takes them.
				Engine.typed = string.Join(" ", w[1..]);
				Frames(2 / 60f);
				break;
			case "touch":
				// The command's y counts from the top, but touches are stored with y counting up,
				// as GUITexture screen rects are, and Joystick tests them against those rects.
				var touch = new Vector2(Number(1), Screen.height - Number(2));
				Engine.touches.Add(touch);
				Frames(Number(3));
				Engine.touches.Remove(touch);
				Frames(2 / 60f);
				break;
			case "tilt":
				Engine.acceleration = new Vector3(Number(1), 0, 0);
				break;
			case "app":
				Engine.Pause(w[1] == "pause");
				break;
			case "show":
				Engine.screen.ForEach(Console.WriteLine);
				break;
			case "objects":
				foreach (var o in Engine.Objects())
					Console.WriteLine(o);
				break;
			case "prefs":
				foreach (var p in PlayerPrefs.Lines())
					Console.WriteLine(p);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command: " + line.Trim());
				break;
		}
	}
}
