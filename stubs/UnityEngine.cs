// Stand-in for the Unity engine (UnityEngine): only the types and members that src/ calls.
// It is not a rebuild: nothing is rendered and there is no physics solver. The objects live in
// the scene that Host (Host.cs) keeps and steps frame by frame; what the code asks of outside
// services (sounds, scores, boards) is written to Host.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Live (Object o) => (object)o != null && !o.destroyed;
		public static bool operator == (Object a, Object b) => Live (a) ? (object)a == (object)b : !Live (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => o is Object other && this == other;
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// Takes effect at once here, while Unity waits until the end of the current frame; the
		/// object leaves the scene list immediately.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is GameObject go) {
				foreach (var c in go.components) c.destroyed = true;
				Host.objects.Remove (go);
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
			}
			o.destroyed = true;
		}

		// Copies a GameObject and its components; the copy is named "<name>(Clone)".
		public static Object Instantiate (Object original)
		{
			var from = (GameObject)original;
			var copy = new GameObject (from.name + "(Clone)") { tag = from.tag, active = from.active };
			copy.transform.position = from.transform.position;
			copy.transform.rotation = from.transform.rotation;
			foreach (var c in from.components.Where (c => !(c is Transform))) {
				var clone = (Component)c.Copy ();
				if (clone is MonoBehaviour mb) mb.awoken = mb.started = false;
				copy.Attach (clone);
			}
			return copy;
		}

		public static Object FindObjectOfType (Type type) =>
			Host.objects.Where (g => g.active).SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);

		internal object Copy () => MemberwiseClone ();
	}

	public class GameObject : Object
	{
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public override string name { get; set; }
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf => active;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public GameObject (string name, params Type[] components) : this (name)
		{
			foreach (var type in components) Attach ((Component)Activator.CreateInstance (type));
		}

		public void SetActive (bool value)
		{
			active = value;
			// Only Awake runs, on first activation; Unity also calls OnEnable on activating and
			// OnDisable on deactivating, which this stub never does.
			if (value) foreach (var mb in components.OfType<MonoBehaviour> ().ToList ()) mb.Wake ();
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new() => (T)Attach (new T ());

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (active && c is MonoBehaviour mb) mb.Wake ();
			return c;
		}

		public static GameObject Find (string name) => Host.objects.FirstOrDefault (g => g.active && g.name == name);

		// Calls the method of that name, public or private, on every script of this object.
		public void SendMessage (string methodName, object value = null)
		{
			// A name that no script defines is skipped silently here, while Unity by default logs
			// an error when nothing receives the message.
			foreach (var mb in components.OfType<MonoBehaviour> ().ToList ()) mb.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public void SendMessage (string methodName, object value = null) => gameObject.SendMessage (methodName, value);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal void Wake ()
		{
			if (awoken) return;
			awoken = true;
			Call ("Awake", null);
		}

		internal void Call (string methodName, object value)
		{
			if (destroyed) return;
			var m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}

		// Calls methodName after time seconds, then every repeatRate seconds, of scaled time.
		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Host.invokes.Add (new Host.Repeat { target = this, method = methodName, next = Host.time + time, rate = repeatRate });

		// Runs the routine to its first yield now, then one step a frame.
		public void StartCoroutine (IEnumerator routine)
		{
			// Whatever the routine yields, WaitForSeconds included, it resumes the next frame
			// here, while Unity waits as the yielded instruction says.
			if (routine.MoveNext ()) Host.coroutines.Add ((this, routine));
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collider2D : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
	}

	public class Animator : Component
	{
		// The bools that the code sets, for the host to read.
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools[name] = value;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip) => Host.Log.Add ("sound " + clip?.name);
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0f, 0f, 0f);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		// Equal when less than about 1e-5 apart, as the engine compares positions.
		public static bool operator == (Vector3 a, Vector3 b)
		{
			var d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
		}

		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && this == v;
		public override int GetHashCode () => (x, y, z).GetHashCode ();
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Holds the Euler angles it was made from; nothing here rotates anything.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (x, y, z) };
	}

	public static class Mathf
	{
		public static float Round (float f) => (float)Math.Round (f);
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static void InitState (int seed) => random = new System.Random (seed);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed sixtieth of a second times timeScale, while Unity gives the measured length of
		/// the last frame.
		/// </summary>
		public static float deltaTime => Host.FrameTime * timeScale;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static readonly HashSet<string> buttons = new HashSet<string> ();
		public static bool GetMouseButtonDown (int button) => button == 0 && down;
		public static bool GetMouseButtonUp (int button) => button == 0 && up;
		/// <summary>
		/// True only in the frame Host.Key sets it, while Unity stays true for every frame the key
		/// is held.
		/// </summary>
		public static bool GetKey (KeyCode key) => keys.Contains (key);
		public static bool GetButtonDown (string buttonName) => buttons.Contains (buttonName);
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int loadedLevel => Array.IndexOf (Host.Levels, Host.Scene);
		public static void LoadLevel (string name) => Host.Requested = name;
		public static void LoadLevel (int index) => Host.Requested = Host.Levels[index];
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.Error.WriteLine (message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values are lost when the run ends, unlike Unity, which saves
		/// them to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out var v) ? v : 0;
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteKey (string key) => ints.Remove (key);
		public static void DeleteAll () => ints.Clear ();
	}

	// The platform's score and achievement service: nobody is signed in, so the calls are logged.
	public static class Social
	{
		public static void ReportScore (long score, string board, Action<bool> callback) => Host.Log.Add ($"score {score} to {board}");
		public static void ReportProgress (string achievement, double progress, Action<bool> callback) => Host.Log.Add ($"progress {progress} on {achievement}");
		public static void ShowAchievementsUI () => Host.Log.Add ("achievements");
		public static void ShowLeaderboardUI () => Host.Log.Add ("leaderboards");
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		float v;
		/// <summary>
		/// Clamped to a fixed 0 to 1, while Unity clamps to the slider's minValue and maxValue.
		/// </summary>
		public float value { get => v; set => v = Math.Clamp (value, 0f, 1f); }
	}
}
