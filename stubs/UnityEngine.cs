// Stand-in for the Unity engine (UnityEngine): objects, components and transforms, the frame loop
// that host/ drives (see Engine.cs), time, input, a little physics, audio and animation state, and
// player prefs kept in memory. Nothing is rendered; only what the game's scripts call is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public string name
		{
			get { return this is Component c ? c.gameObject.name : _name; }
			set { if (this is Component c) c.gameObject.name = value; else _name = value; }
		}

		static bool Alive(Object o) => !(o is null) && !o.destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) => (!Alive(a) && !Alive(b)) || ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		internal Object Copy() => (Object)MemberwiseClone();

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be cloned here; a Component argument fails this cast. Unity
			// instead clones the component's object and returns the matching component.
			var source = (GameObject)(Object)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var clone = Engine.Clone((GameObject)(Object)original, null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Awaken(clone);
			return (T)(Object)clone;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (!obj) return;
			// With no delay, a component leaves its object at once and a Transform is silently
			// kept. Unity destroys at the end of the frame and reports an error for a Transform.
			if (t > 0f) Engine.Run(obj, Engine.After(t, () => Destroy(obj)));
			else if (obj is GameObject g) Engine.Remove(g);
			else if (obj is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Active().SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal bool active = true, persistent, prefab;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Awaken(this);
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			if (c is Transform t)
			{
				t.parent = transform.parent;
				t.localPosition = transform.localPosition;
				foreach (var child in transform.children.ToList()) child.parent = t;
				transform.parent = null;
				components[0] = transform = t;
			}
			else components.Add(c);
			Engine.Awaken(this);
			return c;
		}

		/// <summary>
		/// Matches the whole name only, unlike Unity, which also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(o => o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(o => o.CompareTag(tag));

		/// <summary>Calls the named method, whatever its access, on each MonoBehaviour here.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var m in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(m, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform _parent;

		public Vector3 position
		{
			get { return _parent is null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent is null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				var p = position;
				var r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Transform GetChild(int index) => children[index];
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public class RectTransform : Transform
	{
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		internal virtual void Tick()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void Tick()
		{
			if (started) Engine.Call(this, "Update");
		}

		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

		public void Invoke(string methodName, float time) => Engine.Run(this, Engine.After(time, () => Engine.Call(this, methodName)));

		public static void print(object message) => Engine.Log(message == null ? "Null" : message.ToString());
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() =>
			string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	/// <summary>Rotations compose as in Unity: Euler(x, y, z) turns about z, then x, then y.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		static Quaternion Axis(float degrees, int axis)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half), c = (float)Math.Cos(half);
			return new Quaternion(axis == 0 ? s : 0f, axis == 1 ? s : 0f, axis == 2 ? s : 0f, c);
		}

		public static Quaternion Euler(float x, float y, float z) => Axis(y, 1) * Axis(x, 0) * Axis(z, 2);

		public Vector3 eulerAngles
		{
			get
			{
				double sx = Math.Clamp(2.0 * (w * x - y * z), -1.0, 1.0);
				double ex = Math.Asin(sx);
				double ey = Math.Atan2(2.0 * (w * y + x * z), 1.0 - 2.0 * (x * x + y * y));
				double ez = Math.Atan2(2.0 * (w * z + x * y), 1.0 - 2.0 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians)
		{
			double d = Math.Round(radians * 180.0 / Math.PI, 3) % 360.0;
			return (float)(d < 0 ? d + 360.0 : d + 0.0);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			if (forward.magnitude == 0f) return identity;
			return Euler((float)(-Math.Atan2(forward.y, flat) * 180.0 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180.0 / Math.PI), 0f);
		}

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2u x (u x v + w v), with u the vector part of q.
			var u = new Vector3(q.x, q.y, q.z);
			var t = Cross(u, v) + v * q.w;
			return v + Cross(u, t) * 2f;
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		public static int Range(int min, int max) => generator.Next(min, max);
		public static int RandomRange(int min, int max) => Range(min, max);
	}

	public static class Time
	{
		internal static float time;
		public static float deltaTime { get; internal set; }
		/// <summary>Kept across scene loads; at 0 the frame's time, waits and Invoke all stall.</summary>
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode { Alpha8, F, K, P }

	/// <summary>The keys the host holds: down on the first frame of a hold only.</summary>
	public static class Input
	{
		internal static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.ContainsKey(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		internal static void EndFrame()
		{
			down.Clear();
			foreach (var key in held.Keys.ToList())
				if (--held[key] <= 0) held.Remove(key);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Collider : Component
	{
		/// <summary>How near a ray must pass to hit it.</summary>
		internal float radius = 1f;
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		/// <summary>
		/// Adds the force straight to velocity. Unity's default mode divides by mass and scales by
		/// the physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		/// <summary>
		/// Hits the nearest active, enabled collider that the ray passes within its radius, but not
		/// one the origin lies inside.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var dir = direction * (1f / direction.magnitude);
			float best = float.MaxValue;
			foreach (var c in Engine.Active().SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled))
			{
				var to = c.transform.position - origin;
				float along = Vector3.Dot(to, dir), miss = Vector3.Distance(c.transform.position, origin + dir * along);
				if (to.magnitude <= c.radius || along < 0f || miss > c.radius) continue;
				float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss * miss);
				if (distance > maxDistance || distance >= best) continue;
				best = distance;
				hitInfo = new RaycastHit { collider = c, point = origin + dir * distance };
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public void Play() => Engine.Log(gameObject.name + " plays " + (clip ? clip.name : "nothing"));
	}

	public class LineRenderer : Component
	{
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) => state == name;
	}

	/// <summary>Plays named states; a state ends one second of scaled time after it starts.</summary>
	public class Animator : Behaviour
	{
		internal string state = "";
		float started;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName)
		{
			if (stateName == state) return;
			state = stateName;
			started = Time.time;
		}

		/// <summary>
		/// layerIndex is ignored; there is a single layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
			new AnimatorStateInfo { state = Time.time - started < 1f ? state : null };

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		/// <summary>
		/// A fixed value, unlike Unity, which returns the identifier set in the player settings.
		/// </summary>
		public static string identifier => "com.example.game";
		public static int loadedLevel => Engine.loaded;
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void OpenURL(string url) => Engine.Log("Application.OpenURL " + url);
		public static void Quit() => Engine.Log("Application.Quit");
	}

	public static class QualitySettings
	{
		internal static int level;

		public static void SetQualityLevel(int index)
		{
			level = index;
			Engine.Log("QualitySettings level " + index);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}
}
