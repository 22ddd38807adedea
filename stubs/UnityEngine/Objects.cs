// Stand-in for the Unity engine (UnityEngine, 4.x API): objects, components, the hierarchy and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object o, float delay = 0) => Engine.Destroy(o, delay);
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored and only a GameObject can be copied. Unity gives
			// the copy that rotation and also clones components.
			var g = ((GameObject)original).Clone(null);
			g.transform.position = position;
			Engine.Wake(g);
			return g;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, keep, inScene;
		internal readonly List<Component> components = new();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = Add<Transform>();
			Engine.Register(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public bool CompareTag(string t) => tag == t;
		public T AddComponent<T>() where T : Component, new()
		{
			var c = Add<T>();
			Engine.Wake(this);
			return c;
		}

		T Add<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class => components.Find(c => c is T) as T;
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public static GameObject Find(string name) => Engine.Live().Find(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().Find(g => g.tag == tag);

		public void SendMessage(string method, object value)
		{
			// A message that no component handles is dropped silently, whereas Unity's SendMessage
			// logs an error by default when there is no receiver.
			foreach (var c in components.ToArray())
				Engine.Call(c, method, value);
		}

		// Copies this object with its components (field values) and children into the scene.
		internal GameObject Clone(Transform parent)
		{
			var g = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.eulerAngles = transform.eulerAngles;
			foreach (var c in components)
				if (c is not Transform)
					g.components.Add(c.Copy(g));
			foreach (var child in transform.children)
				child.gameObject.Clone(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public bool CompareTag(string t) => gameObject.CompareTag(t);
		public void SendMessage(string method, object value) => gameObject.SendMessage(method, value);

		internal Component Copy(GameObject g)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(new Coroutine { owner = this, routine = routine });
		public Coroutine StartCoroutine(string method) =>
			Engine.Run(new Coroutine { owner = this, routine = (IEnumerator)Engine.Call(this, method, null), name = method });
		public void StopCoroutine(string method) => Engine.routines.RemoveAll(c => c.owner == this && c.name == method);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal object wait;
		internal float until;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// A child's position follows its parent's; rotation turns only the object's own moves.
	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		Transform _parent;
		internal readonly List<Transform> children = new();

		public Transform parent
		{
			get => _parent;
			set
			{
				var p = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		public void Translate(Vector3 v)
		{
			// Unity's order: about z, then x, then y.
			float r = Mathf.Deg2Rad, c = MathF.Cos(eulerAngles.z * r), s = MathF.Sin(eulerAngles.z * r);
			v = new Vector3(c * v.x - s * v.y, s * v.x + c * v.y, v.z);
			c = MathF.Cos(eulerAngles.x * r); s = MathF.Sin(eulerAngles.x * r);
			v = new Vector3(v.x, c * v.y - s * v.z, s * v.y + c * v.z);
			c = MathF.Cos(eulerAngles.y * r); s = MathF.Sin(eulerAngles.y * r);
			position += new Vector3(c * v.x + s * v.z, v.y, c * v.z - s * v.x);
		}

		/// <summary>
		/// Here the angles simply add. Unity's Rotate turns about the object's own axes, which
		/// differs from adding Euler angles when more than one axis is turned.
		/// </summary>
		public void Rotate(Vector3 euler) => eulerAngles += euler;
		public void RotateAround(Vector3 axis, float radians) => eulerAngles += axis * (radians / Mathf.Deg2Rad);
	}
}
