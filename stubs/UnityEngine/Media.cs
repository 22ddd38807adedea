// Stand-in for the Unity engine: immediate-mode GUI (recorded as the screen), GUI elements,
// textures, sound, plain physics, web requests and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	// Each call is one element of the screen. A Button takes the host's click of the frame when
	// the click lies in it and no earlier button took it; rects in a window are relative to it.
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin;
		public static int depth;
		internal static bool used;
		static Vector2 origin;

		static Rect Put(string kind, Rect r, string text, string look)
		{
			r = new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height);
			Engine.screen.Add($"{kind} {Engine.Show(r)} \"{text.Replace("\n", "\\n")}\"" + (string.IsNullOrEmpty(look) ? "" : " " + look));
			return r;
		}

		public static bool Button(Rect r, string text, GUIStyle style = null)
		{
			r = Put("button", r, text, style?.name);
			if (used || Engine.click == null || !r.Contains(Engine.click.Value))
				return false;
			return used = true;
		}

		public static void Box(Rect r, string text, GUIStyle style = null) => Put("box", r, text, style?.name);
		public static void Box(Rect r, Texture image, GUIStyle style = null) => Put("box", r, "", image?.name);
		public static void Label(Rect r, string text, GUIStyle style = null) => Put("label", r, text, style?.name);
		public static void DrawTexture(Rect r, Texture image) => Put("image", r, "", image?.name);

		public static string TextField(Rect r, string text)
		{
			if (Engine.typed != null)
			{
				text = Engine.typed;
				Engine.typed = null;
			}
			Put("textfield", r, text, null);
			return text;
		}

		public static Rect Window(int id, Rect r, WindowFunction func, string title, GUIStyle style = null)
		{
			var outer = origin;
			var inner = Put("window", r, title, style?.name);
			origin = new Vector2(inner.x, inner.y);
			func(id);
			origin = outer;
			return r;
		}
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public class GUISkin : Object { }

	public class Texture : Object { }

	public enum TextureFormat { DXT5 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format = TextureFormat.DXT5, bool mipmap = false) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	// Placed at its object's x, y in screen fractions, plus pixelInset; screen y counts up.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color;

		public Rect GetScreenRect() => ScreenRect(false);

		internal Rect ScreenRect(bool fromTop)
		{
			var p = transform.position;
			var r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			if (fromTop)
				r.y = Screen.height - r.y - r.height;
			return r;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// A clip that starts audibly is logged as "sound: NAME".
	public class AudioSource : Behaviour
	{
		AudioClip _clip;
		float played;
		public bool mute, loop, isPlaying;
		public float pitch = 1, volume = 1;

		public AudioClip clip
		{
			get => _clip;
			set
			{
				if (value != _clip)
					isPlaying = false;
				_clip = value;
			}
		}

		public void Play()
		{
			isPlaying = true;
			played = 0;
			if (!mute && volume > 0 && clip)
				Sound(clip, pitch);
		}

		public void Stop() => isPlaying = false;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Sound(clip, 1);

		static void Sound(AudioClip clip, float pitch)
		{
			if (!AudioListener.pause)
				Engine.Log("sound: " + clip.name + (pitch == 1 ? "" : FormattableString.Invariant($" pitch {pitch:0.0}")));
		}

		internal void Tick()
		{
			if (isPlaying && !loop && clip && (played += Time.deltaTime) >= clip.length)
				isPlaying = false;
		}
	}

	// A box of the given size around its object's position.
	public class Collider : Component
	{
		public Vector3 size = new(1, 1, 1);
		public bool isTrigger;

		/// <summary>
		/// This is an axis-aligned test on centres and sizes that ignores rotation and scale,
		/// whereas a Unity BoxCollider turns and scales with its object. Boxes that only touch,
		/// with twice the distance equal to the summed sizes, do not count.
		/// </summary>
		internal bool Overlaps(Collider o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y
				&& Math.Abs(a.z - b.z) * 2 < size.z + o.size.z;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;

		public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);

		/// <summary>
		/// Engine.Physics calls this once per rendered frame, with no drag and no collision
		/// response. Unity moves bodies in fixed steps and pushes colliding bodies apart.
		/// </summary>
		internal void Move()
		{
			if (useGravity)
				velocity.y -= 9.81f * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	// A real HTTP GET; .NET's HttpClient takes the http_proxy setting.
	public class WWW
	{
		readonly string url;
		readonly Task task;
		byte[] bytes = Array.Empty<byte>();
		public string error { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			task = Task.Run(async () =>
			{
				try
				{
					using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
					using var answer = await client.GetAsync(url);
					bytes = await answer.Content.ReadAsByteArrayAsync();
					if (!answer.IsSuccessStatusCode)
						error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
				}
				catch (Exception e)
				{
					error = e.Message;
				}
			});
		}

		public bool isDone => task.IsCompleted;
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		internal void Wait() => task.Wait();
		/// <summary>
		/// This names the texture after the file in the URL and loads no pixels, while Unity
		/// decodes the downloaded image into the texture.
		/// </summary>
		public void LoadImageIntoTexture(Texture2D texture) => texture.name = Path.GetFileName(new Uri(url).AbsolutePath);
	}

	// Kept in a text file (key, type, value a line), written on every change.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> data = new(StringComparer.Ordinal);
		static string path;

		internal static void Load(string file)
		{
			path = file;
			data.Clear();
			if (file != null && File.Exists(file))
				foreach (var p in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
					data[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
		}

		public static IEnumerable<string> Lines() =>
			data.Select(p => $"{p.Key}\t{(p.Value is int ? "int" : p.Value is float ? "float" : "string")}\t{Convert.ToString(p.Value, CultureInfo.InvariantCulture)}");

		static void Save()
		{
			if (path != null)
				File.WriteAllLines(path, Lines());
		}

		static void Set(string key, object value)
		{
			data[key] = value;
			// Every change is written to the file at once. Unity keeps changes in memory until
			// PlayerPrefs.Save is called or the application quits.
			Save();
		}

		static T Get<T>(string key, T otherwise) => data.TryGetValue(key, out var v) && v is T t ? t : otherwise;

		public static int GetInt(string key, int otherwise = 0) => Get(key, otherwise);
		public static float GetFloat(string key, float otherwise = 0) => Get(key, otherwise);
		public static string GetString(string key, string otherwise = "") => Get(key, otherwise);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static bool HasKey(string key) => data.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			data.Remove(key);
			Save();
		}

		public static void DeleteAll()
		{
			data.Clear();
			Save();
		}
	}
}
