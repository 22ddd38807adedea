using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene as the example does and feeds it the example's commands. Web requests go to a
// proxy on 127.0.0.1 that answers from `web` (URL -> body), else 404.
static class Game
{
	public const string Lock = "http://files.example/gamelock/madMoto.txt";
	public static readonly Dictionary<string, string> web = new();

	static Game()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		new Thread(() =>
		{
			while (true)
			{
				using var client = listener.AcceptTcpClient();
				var stream = client.GetStream();
				var reader = new StreamReader(stream);
				var url = reader.ReadLine().Split(' ')[1];
				while (reader.ReadLine() != "") { }
				var found = web.TryGetValue(url, out var body);
				var bytes = Encoding.UTF8.GetBytes(body ?? "");
				stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n"));
				stream.Write(bytes);
			}
		}) { IsBackground = true }.Start();
	}

	// A first launch: no preferences, nothing served, a desktop platform.
	public static void Start(string scene, params string[] commands)
	{
		web.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		adsPopup.popupActive = false;
		GM.window = false;
		timeSinceStart.SinceTime = 0;
		TapjoyPlugin.earned = 0;
		Program.Start(scene, null);
		Do(commands);
	}

	public static void Do(params string[] commands)
	{
		foreach (var c in commands)
			Program.Command(c);
	}

	// Runs frames until done() or the seconds are over; tells whether done() came true.
	public static bool Until(System.Func<bool> done, float seconds)
	{
		for (int n = (int)(seconds * 60); n > 0 && !done(); n--)
			Engine.Step();
		return done();
	}

	public static bool Shows(string text) => Engine.screen.Any(e => e.Contains(text));
	public static bool Logged(string text) => Engine.log.Any(e => e.Contains(text));
	public static int Count(string text) => Engine.log.Count(e => e.Contains(text));
	public static string Scene => Engine.log.Last(e => e.StartsWith("scene: "))[7..];
	public static Vector3 At(string name) => GameObject.Find(name).transform.position;
}
