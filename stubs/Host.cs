// Stand-in for the engine's own loop, the host side of the UnityEngine stand-in: it holds the
// scene, clears it on a scene change, steps frames at 60 a second (scripts, invokes, coroutines),
// sends contacts from where the objects stand, and sets the input for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Repeat
		{
			public MonoBehaviour target;
			public string method;
			public double next;
			public float rate;
		}

		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		public static IReadOnlyList<GameObject> Objects => objects;
		internal static readonly List<Repeat> invokes = new List<Repeat> ();
		internal static readonly List<(MonoBehaviour, IEnumerator)> coroutines = new List<(MonoBehaviour, IEnumerator)> ();
		static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();
		internal static double time;

		// The scene names in build order, for loading by index.
		public static string[] Levels = new string[0];
		public static string Scene;
		// The level that the code asked for and that has not been loaded yet.
		public static string Requested;
		// Loads the requested level at the end of the frame in which it was asked for.
		public static Action<string> Loader;
		// What the code asked of outside services: sounds played, scores reported, boards and ads shown.
		public static readonly List<string> Log = new List<string> ();

		// A scene change: every object of the old scene is destroyed.
		public static void Load (string scene)
		{
			foreach (var go in objects.ToList ()) Object.Destroy (go);
			invokes.Clear ();
			coroutines.Clear ();
			touching.Clear ();
			Scene = scene;
			Requested = null;
		}

		public static void Step (int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame (null);
		}

		// A tap: a press in one frame, the release in the next. A click on a button is such a tap,
		// with the button's action run at the start of the release frame.
		public static void Tap (Action click = null)
		{
			Input.down = true;
			Frame (null);
			Input.up = true;
			Frame (click);
		}

		public static void Key (KeyCode key)
		{
			Input.keys.Add (key);
			Frame (null);
		}

		public static void Button (string buttonName)
		{
			Input.buttons.Add (buttonName);
			Frame (null);
		}

		static IEnumerable<MonoBehaviour> Scripts () =>
			objects.Where (g => g.active).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		static void Frame (Action click)
		{
			var running = coroutines.ToList ();
			click?.Invoke ();
			foreach (var mb in Scripts ().Where (m => !m.started)) {
				mb.started = true;
				mb.Call ("Start", null);
			}
			foreach (var mb in Scripts ()) mb.Call ("Update", null);
			time += Time.deltaTime;
			foreach (var r in invokes.ToList ())
				for (; r.next <= time + 1e-6 && !r.target.destroyed; r.next += r.rate) r.target.Call (r.method, null);
			foreach (var c in running)
				if (c.Item1.destroyed || !c.Item2.MoveNext ()) coroutines.Remove (c);
			Contacts ();
			Input.down = Input.up = false;
			Input.keys.Clear ();
			Input.buttons.Clear ();
			if (Requested != null && Loader != null) Loader (Requested);
		}

		static (int, int, int) Cell (GameObject g)
		{
			var p = g.transform.position;
			return ((int)Math.Round (p.x), (int)Math.Round (p.y), (int)Math.Round (p.z));
		}

		// Two colliders touch while they stand in the same grid cell. Contacts that begin are sent
		// before contacts that end: OnTriggerEnter/Exit where one is a trigger, OnCollisionEnter/Exit
		// where both are solid, OnTriggerEnter2D/Exit2D between 2D colliders.
		static void Contacts ()
		{
			var bodies = objects.Where (g => g.active && g.components.Any (c => c is Collider || c is Collider2D)).ToList ();
			var now = new HashSet<(GameObject, GameObject)> ();
			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
					if (Cell (bodies[i]) == Cell (bodies[j])) now.Add ((bodies[i], bodies[j]));
			foreach (var p in now.Except (touching).ToList ()) Send (p, "Enter");
			foreach (var p in touching.Except (now).ToList ()) Send (p, "Exit");
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void Send ((GameObject, GameObject) pair, string phase)
		{
			foreach (var (a, b) in new[] { pair, (pair.Item2, pair.Item1) }) {
				if (a.destroyed || b.destroyed) continue;
				Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
				if (ca != null && cb != null && (ca.isTrigger || cb.isTrigger)) a.SendMessage ("OnTrigger" + phase, cb);
				else if (ca != null && cb != null) a.SendMessage ("OnCollision" + phase, new Collision { gameObject = b });
				else if (a.GetComponent<Collider2D> () != null && b.GetComponent<Collider2D> () is Collider2D c2) a.SendMessage ("OnTrigger" + phase + "2D", c2);
			}
		}
	}
}
