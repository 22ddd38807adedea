// Stand-in for the Unity engine: the host side that a console program drives. It keeps the one
// scene, runs frames (Start, Update, coroutines, physics, LateUpdate, OnGUI, end of frame), loads
// the scenes that the host registers, takes input and logs what the game does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<string> log = new();
		public static Action<string> output;
		public static readonly List<string> screen = new();
		public static readonly HashSet<KeyCode> held = new(), down = new(), up = new();
		public static readonly List<Vector2> touches = new();
		public static Vector3 acceleration;
		public static Vector2? click;
		public static string typed;
		public static bool quit;
		internal static bool building;

		internal static readonly List<GameObject> objects = new();
		internal static readonly List<Coroutine> routines = new();
		static readonly List<(Object obj, float at)> doomed = new();
		static readonly List<(string name, Action build)> scenes = new();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();
		static HashSet<(Collider, Collider)> touching = new();
		internal static int loading = -1;

		public static void Log(string line)
		{
			log.Add(line);
			output?.Invoke(line);
		}

		public static void AddScene(string name, Action build)
		{
			if (SceneIndex(name) < 0)
				scenes.Add((name, build));
		}

		public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

		// A fresh run: empty scene, time, input, preferences (kept in the given file) and log.
		public static void Reset(string prefsFile = null)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			foreach (var g in objects.ToArray())
				Kill(g);
			routines.Clear(); doomed.Clear(); touching.Clear(); log.Clear(); screen.Clear();
			held.Clear(); down.Clear(); up.Clear(); touches.Clear();
			click = null; typed = null; quit = false; loading = -1;
			acceleration = default;
			Time.time = 0; Time.timeScale = 1;
			AudioListener.pause = false;
			Random.Seed();
			PlayerPrefs.Load(prefsFile);
		}

		// Takes an object out of the scene, to be a template for Instantiate.
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			g.inScene = false;
			foreach (var c in g.transform.children)
				Prefab(c.gameObject);
			return g;
		}

		internal static void Register(GameObject g)
		{
			g.inScene = true;
			objects.Add(g);
		}

		internal static List<GameObject> Live() => objects.FindAll(g => g.activeInHierarchy);

		static List<MonoBehaviour> Behaviours() =>
			Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		static bool Alive(Component c) => c && (c is not Behaviour b || b.enabled) && c.gameObject.activeInHierarchy;

		internal static void Wake(GameObject g)
		{
			if (building || !g.inScene || !g || !g.activeInHierarchy)
				return;
			foreach (var c in g.components.ToArray())
				if (!c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake", null);
				}
			foreach (var child in g.transform.children.ToArray())
				Wake(child.gameObject);
		}

		internal static object Call(object target, string name, object arg)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Log("exception: " + e.InnerException);
				return null;
			}
		}

		static void Phase(string method)
		{
			foreach (var b in Behaviours())
				if (b.started && Alive(b))
					Call(b, method, null);
		}

		// Everything that is loaded now goes, but for DontDestroyOnLoad objects; then the builder runs.
		public static void Load(int index)
		{
			foreach (var g in objects.ToArray())
				if (g.transform.parent == null && !g.keep)
					Kill(g);
			Application.loadedLevel = index;
			Log("scene: " + scenes[index].name);
			building = true;
			scenes[index].build();
			building = false;
			foreach (var g in objects.ToArray())
				Wake(g);
			Reap();
		}

		public static void Step()
		{
			// Every frame lasts exactly 1/60 second of scaled time here, so timeScale 0 stops
			// time. In Unity, deltaTime follows the real frame time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours())
				if (!b.started && Alive(b))
				{
					b.started = true;
					if (Call(b, "Start", null) is IEnumerator e)
						b.StartCoroutine(e);
				}
			Phase("Update");
			foreach (var c in routines.ToArray())
			{
				if (!routines.Contains(c) || c.wait is WaitForSeconds && Time.time < c.until)
					continue;
				// A coroutine ends here once its behaviour is disabled. Unity stops coroutines
				// when the object is deactivated or the behaviour destroyed, not when the
				// behaviour is disabled.
				if (!Alive(c.owner))
					routines.Remove(c);
				else
				{
					(c.wait as WWW)?.Wait();
					// Before this step, a yielded WWW blocks the whole frame until its request
					// ends. Unity keeps running frames during the download and resumes the
					// coroutine later.
					Advance(c);
				}
			}
			// Physics runs once per frame, after Update and the coroutines. Unity steps physics at
			// fixed intervals before Update.
			Physics();
			Phase("LateUpdate");
			screen.Clear();
			GUI.used = false;
			Phase("OnGUI");
			foreach (var g in Live())
				foreach (var c in g.components)
					if (c is GUIText { enabled: true } t)
						screen.Add($"text {g.name} \"{t.text}\"");
					else if (c is GUITexture { enabled: true } x)
						screen.Add($"texture {g.name} {Show(x.ScreenRect(true))} {x.texture?.name}");
			down.Clear(); up.Clear();
			click = null;
			Reap();
			if (loading >= 0)
			{
				var i = loading;
				loading = -1;
				Load(i);
			}
		}

		internal static Coroutine Run(Coroutine c)
		{
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Log("exception: " + e);
				more = false;
			}
			if (!more || !routines.Contains(c))
			{
				routines.Remove(c);
				return;
			}
			c.wait = c.routine.Current;
			if (c.wait is WaitForSeconds w)
				c.until = Time.time + w.seconds;
		}

		// Bodies move; each pair of colliders that starts to overlap gets its message on both sides.
		static void Physics()
		{
			foreach (var g in Live())
				foreach (var c in g.components.ToArray())
					if (c is Rigidbody r)
						r.Move();
					else if (c is AudioSource s)
						s.Tick();
			var all = Live().SelectMany(g => g.components.OfType<Collider>()).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			var hits = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].Overlaps(all[j]))
					{
						now.Add((all[i], all[j]));
						if (!touching.Contains((all[i], all[j])))
							hits.Add((all[i], all[j]));
					}
			touching = now;
			foreach (var (a, b) in hits)
			{
				Contact(a, b);
				Contact(b, a);
			}
		}

		/// <summary>
		/// Every overlapping pair gets a message here. Unity sends trigger and collision messages
		/// only when at least one of the two colliders has a Rigidbody.
		/// </summary>
		static void Contact(Collider self, Collider other)
		{
			if (self.isTrigger || other.isTrigger)
				self.gameObject.SendMessage("OnTriggerEnter", other);
			else
				self.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other.gameObject });
		}

		internal static void Destroy(Object o, float delay) => doomed.Add((o, Time.time + delay));

		static void Reap()
		{
			foreach (var d in doomed.ToArray())
				if (d.at <= Time.time)
				{
					doomed.Remove(d);
					Kill(d.obj);
				}
		}

		static void Kill(Object o)
		{
			if (o is Component c and not Transform)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			var g = o as GameObject ?? ((Component)o).gameObject;
			if (!g)
				return;
			foreach (var child in g.transform.children.ToArray())
				Kill(child.gameObject);
			g.transform.parent?.children.Remove(g.transform);
			g.destroyed = true;
			g.components.ForEach(x => x.destroyed = true);
			objects.Remove(g);
		}

		public static void Pause(bool paused)
		{
			foreach (var b in Behaviours())
				Call(b, "OnApplicationPause", paused);
		}

		internal static void Quit()
		{
			Log("quit");
			foreach (var b in Behaviours())
				Call(b, "OnApplicationQuit", null);
			quit = true;
		}

		public static string Show(Rect r) =>
			FormattableString.Invariant($"{Math.Round(r.x)},{Math.Round(r.y)} {Math.Round(r.width)}x{Math.Round(r.height)}");

		// The active objects: name, tag, position and the texture of their material, if any.
		public static IEnumerable<string> Objects() =>
			Live().Select(g => $"{g.name} {g.tag} {g.transform.position} {g.renderer?.material?.mainTexture?.name}".TrimEnd());
	}
}
