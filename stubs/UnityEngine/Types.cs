// Stand-in for the Unity engine: math types, time, screen, input, application and debug log.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
	}

	public struct Quaternion
	{
		/// <summary>
		/// This stub returns the all-zero default, unlike Unity, whose identity rotation is (0, 0,
		/// 0, 1).
		/// </summary>
		public static Quaternion identity => default;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new(0, 0, 0, 1);
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Clamp01(float t) => Math.Clamp(t, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float LerpAngle(float a, float b, float t)
		{
			float d = ((b - a) % 360 + 360) % 360;
			return a + (d > 180 ? d - 360 : d) * Clamp01(t);
		}
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	// A fixed seed, so every run draws the same numbers.
	public static class Random
	{
		static System.Random random;
		internal static void Seed() => random = new System.Random(1);
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	// Every frame is 1/60 s of game time; timeScale scales it.
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed at 800 by 480 in this stub, unlike Unity, which reports the real
		/// screen or window size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
		public static int sleepTimeout;
	}

	public enum KeyCode { Escape, UpArrow, LeftArrow, RightArrow, G, M }

	public static class Input
	{
		public static bool GetKey(KeyCode k) => Engine.held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => Engine.down.Contains(k);
		public static bool GetKeyUp(KeyCode k) => Engine.up.Contains(k);
		/// <summary>
		/// This stub returns the raw -1, 0 or 1 from the arrow keys and 0 for every other axis,
		/// unlike Unity, which smooths "Horizontal" toward its target over several frames.
		/// </summary>
		public static float GetAxis(string axis) =>
			axis == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0) : 0;
		public static int touchCount => Engine.touches.Count;
		public static Vector3 acceleration => Engine.acceleration;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => Engine.loading = index;
		public static void LoadLevel(string name) => Engine.loading = Engine.SceneIndex(name);
		public static void Quit() => Engine.Quit();
		/// <summary>
		/// This stub only logs the URL, unlike Unity, which hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log("url: " + url);
	}

	// No Java VM here: there is no thread to attach.
	public static class AndroidJNI
	{
		public static int AttachCurrentThread() => 0;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString());
	}

	[AttributeUsage(AttributeTargets.All)]
	public class HideInInspector : Attribute { }
}
