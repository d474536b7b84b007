// The start: does the engine's part for the game's scripts with the stand-in's host side. It
// builds the scene it is named, the way the scene files would hold it, reads one player action a
// line from standard input, and prints a line of what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scenes, laid out in code with every slot that the scripts use filled in.
public static class Scenes
{
	public static readonly string[] Names = new[] { "Main", "C_Select", "C_Stage1" }.Concat (Enumerable.Range (1, 29).Select (n => "Stage" + n)).ToArray ();
	public static readonly Type[] Controllers = { typeof (Bounce_basics), typeof (Bounce_Up), typeof (Bounce_down), typeof (Bounce_basics1), typeof (Bounce_basics_T), typeof (Bounce3) };
	// The stage controller of every stage built in this run.
	public static Type Controller = typeof (Bounce_basics);
	// The on-screen buttons: a button's method name, or its object's name where several share one.
	public static readonly Dictionary<string, Action> Buttons = new Dictionary<string, Action> ();
	// The object that must be shown for a click to reach a button.
	static readonly Dictionary<string, GameObject> Needs = new Dictionary<string, GameObject> ();
	public static readonly List<GameObject> Shown = new List<GameObject> ();
	public static readonly List<Text> Labels = new List<Text> ();
	public static MonoBehaviour Player;
	public static GameObject Stop;

	public static void Load (string name)
	{
		Host.Requested = null;
		if (!Names.Contains (name)) {
			Console.WriteLine ("no scene named " + name + "; the scene stays");
			return;
		}
		Open (name);
		if (name == "Main") Menu ();
		else if (name == "C_Select") Select ();
		else if (name == "C_Stage1") Endless ();
		else Course ((MonoBehaviour)typeof (Scenes).GetMethod ("Stage").MakeGenericMethod (Controller).Invoke (null, null));
	}

	public static void Open (string name)
	{
		Host.Levels = Names;
		Host.Load (name);
		Buttons.Clear ();
		Needs.Clear ();
		Shown.Clear ();
		Labels.Clear ();
		Player = null;
		var sound = new GameObject ("Sound");
		sound.AddComponent<AudioSource> ();
		var s = sound.AddComponent<Sound> ();
		foreach (var f in typeof (Sound).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			f.SetValue (s, new AudioClip { name = f.Name });
	}

	static GameObject Put (string name, float x, float z, string tag = "Untagged", bool trigger = true)
	{
		var g = new GameObject (name) { tag = tag };
		g.AddComponent<Collider> ().isTrigger = trigger;
		g.transform.position = new Vector3 (x, 0f, z);
		return g;
	}

	static GameObject Ui (string name, bool shown)
	{
		var g = new GameObject (name);
		g.SetActive (shown);
		Shown.Add (g);
		return g;
	}

	static T Label<T> (string name) where T : Component, new()
	{
		var g = new GameObject (name);
		Labels.Add (g.AddComponent<Text> ());
		return g.AddComponent<T> ();
	}

	public static bool OnScreen (string button) => Buttons.ContainsKey (button) && (!Needs.TryGetValue (button, out var g) || g.activeSelf);

	// Where Right and left lead under a controller.
	public static (Vector3 right, Vector3 left) Ways (Type controller) => controller == typeof (Bounce_Up)
		? (new Vector3 (1f, 0f, 0f), new Vector3 (0f, 0f, 1f))
		: (new Vector3 (0f, 0f, -1f), new Vector3 (-1f, 0f, 0f));

	static void Set (object o, string field, object value) => o.GetType ().GetField (field)?.SetValue (o, value);

	// A ChangeScene button, which a click reaches only while it is shown.
	static GameObject Button (string name, string level, bool shown)
	{
		var change = Ui (name, shown).AddComponent<ChangeScene> ();
		change.levelName = level;
		Needs[name] = change.gameObject;
		Buttons[name] = () => {
			if (OnScreen (name)) change.ChangeToScee ();
		};
		return change.gameObject;
	}

	// The player with a stage controller: its UI slots, checkpoint poses and buttons.
	public static T Stage<T> () where T : MonoBehaviour, new()
	{
		var player = new GameObject ("Player");
		player.AddComponent<Collider> ();
		var stage = player.AddComponent<T> ();
		var hidden = new[] { "Menu", "SpawnUI", "CoinUI", "finishUI", "playbutton", "fake" };
		foreach (var f in typeof (T).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			f.SetValue (stage, Ui (f.Name, !hidden.Contains (f.Name)));
		Set (stage, "ClearStage", Host.Scene);
		Set (stage, "boardaddress", "board_" + Host.Scene);
		Set (stage, "achievement", "achievement_" + Host.Scene);
		var right = Ways (typeof (T)).right;
		for (int n = 1; n <= 4; n++) {
			Set (stage, "PX_spawn" + n, (int)right.x * 2 * n);
			Set (stage, "PZ_spawn" + n, (int)right.z * 2 * n);
			Set (stage, "RY_spawn" + n, 90);
		}
		var needs = new Dictionary<string, string> { ["Right"] = "Right_B", ["left"] = "Left_B", ["gamestop"] = "stopbutton", ["gameplay"] = "playbutton", ["Respawn"] = "SpawnUI" };
		foreach (var m in typeof (T).GetMethods (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
			.Where (m => m.GetParameters ().Length == 0 && m.ReturnType == typeof (void))) {
			if (needs.TryGetValue (m.Name, out var ui) && typeof (T).GetField (ui)?.GetValue (stage) is GameObject g) Needs[m.Name] = g;
			Buttons[m.Name] = () => {
				if (OnScreen (m.Name)) m.Invoke (stage, null);
			};
		}
		Player = stage;
		return stage;
	}

	// A stage: the pickup, the checkpoint and the car one, two and three hops to the Right, and the
	// finish one further and one to the left, along the controller's own directions.
	static void Course (MonoBehaviour stage)
	{
		Label<Score> ("Score");
		var cam = new GameObject ("Main Camera");
		cam.AddComponent<Camera> ();
		cam.AddComponent<CameraFollow> ().Player = stage.gameObject;
		if (stage is Bounce_basics basics) {
			basics.real.AddComponent<Animator> ();
			basics.real.AddComponent<AnimatorController> ().thePlayr = stage.gameObject;
		}
		var (r, l) = Ways (stage.GetType ());
		foreach (var (name, at, tag) in new[] { ("Score", r, "Untagged"), ("Respawn1", r + r, "Untagged"), ("Car", r + r + r, "gameover"), ("Finish", r + r + r + r + l, "ReportScore") })
			Put (name, at.x, at.z, tag);
	}

	static void Menu ()
	{
		var ads = Ui ("ShowAd", true).AddComponent<ADManager> ();
		ads.menu = Ui ("Menu", true);
		Buttons["ShowAd"] = () => ads.ShowAd ("");
		Button ("Play", "C_Select", true);
		Button ("Challenge", "C_Stage1", true);
		Label<Character_Coin> ("Coins");
	}

	// The picker: character N sits N - 1 units along SCStop, and the one on the picker's centre
	// touches it. Character N's play button loads Stage(N + 2), whose clear marker is ClearN.
	static void Select ()
	{
		var picker = new GameObject ("Picker");
		picker.AddComponent<Collider2D> ();
		var select = picker.AddComponent<Character_Select> ();
		foreach (var f in typeof (Character_Select).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			f.SetValue (select, f.Name == "Button_1" || f.Name.StartsWith ("Play") ? Button (f.Name, "Stage" + (f.Name == "Button_1" ? 3 : int.Parse (f.Name.Substring (4)) + 2), false) : Ui (f.Name, f.Name == "SCStop"));
		Stop = select.SCStop;
		for (int i = 1; i <= 27; i++) {
			var c = new GameObject (i.ToString ());
			c.AddComponent<Collider2D> ();
			var seat = c.AddComponent<Seat> ();
			seat.row = Stop.transform;
			seat.offset = i - 1;
			// Out of reach until its seat places it in the first frame.
			c.transform.position = new Vector3 (1000f, 0f, 0f);
		}
		Buttons["mainback"] = select.mainback;
		Label<Character_Name> ("Name");
		Label<Character_Coin> ("Coins");
	}

	// Moves the picker by n characters, a quarter of one a frame.
	public static void Drag (int n)
	{
		for (int i = 0; i < Math.Abs (n) * 4; i++) {
			Stop.transform.position = Stop.transform.position - new Vector3 (Math.Sign (n) * 0.25f, 0f, 0f);
			Host.Step ();
		}
	}

	// C_Stage1: the player stands on the first SAVE block of a short path toward -z.
	static void Endless ()
	{
		var stage = Stage<Bounce_basics_C1> ();
		Label<Score_C> ("Score_C");
		new GameObject ("Progress").AddComponent<Progress_c> ().progressbar = new GameObject ("Bar").AddComponent<UnityEngine.UI.Slider> ();
		new GameObject ("ADMob").AddComponent<ADMob> ();
		var manager = new GameObject ("BlockManager").AddComponent<BlockManager> ();
		stage.Manager = manager;
		for (int z = 0; z >= -2; z--) {
			manager.block = Put ("Block", 0, z, "SAVE", false);
			if (z < 0) manager.score = Put ("Score", 0, z);
		}
		Put ("Coin", 0, -1, "money");
	}
}

// Keeps a character in its place in the row on SCStop, as a child object would be.
public class Seat : MonoBehaviour
{
	public Transform row;
	public float offset;

	void Update () => transform.position = row.position + new Vector3 (offset, 0f, 0f);
}

static class Program
{
	static void Main (string[] args)
	{
		Host.Loader = Scenes.Load;
		if (args.Length > 1) {
			Scenes.Controller = Scenes.Controllers.FirstOrDefault (t => t.Name == args[1]);
			if (Scenes.Controller == null) {
				Console.WriteLine ("no controller named " + args[1]);
				Console.WriteLine ("controllers: " + string.Join (", ", Scenes.Controllers.Select (t => t.Name)));
				return;
			}
		}
		Scenes.Load (args.Length > 0 ? args[0] : "Main");
		if (Host.Scene == null) {
			Console.WriteLine ("scenes: " + string.Join (", ", Scenes.Names));
			return;
		}
		Show ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			var words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			int n = words.Length > 1 && int.TryParse (words[1], out var v) ? v : 1;
			if (words[0] == "tap") Host.Tap ();
			else if (words[0] == "back") Host.Key (KeyCode.Escape);
			else if (words[0] == "drag" && Scenes.Stop != null) Scenes.Drag (n);
			else if (words[0] == "wait") Host.Step (n);
			else if (words[0] == "press" && words.Length > 1) Host.Button (words[1]);
			else if (Scenes.OnScreen (words[0])) Host.Tap (Scenes.Buttons[words[0]]);
			else Console.WriteLine ("no button " + words[0] + " on the screen");
			Show ();
		}
	}

	// Runs frames until the player has settled, then prints what the screen shows.
	static void Show ()
	{
		Host.Step (15);
		for (int i = 0; i < 300 && Scenes.Player != null; i++) {
			var at = Scenes.Player.transform.position;
			Host.Step ();
			if (Scenes.Player == null || Scenes.Player.transform.position == at) break;
		}
		var parts = new List<string> { "[" + Host.Scene + "]" };
		if (Scenes.Player != null) {
			parts.Add ("player " + Scenes.Player.transform.position);
			if (Scenes.Player.GetType ().GetField ("seconds") is FieldInfo f) parts.Add ("timer " + f.GetValue (Scenes.Player));
		}
		var things = Host.Objects.Where (g => g.activeSelf && g.GetComponent<Collider> () is Collider c && c.isTrigger);
		if (things.Any ()) parts.Add ("things: " + string.Join (", ", things.Select (g => g.name + " " + g.transform.position)));
		foreach (var t in Scenes.Labels) parts.Add (t.name + " '" + t.text + "'");
		if (UnityEngine.Object.FindObjectOfType (typeof (Progress_c)) is Progress_c bar) parts.Add ("progress " + bar.progressbar.value);
		parts.Add ("coins " + CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("coin"));
		parts.Add ("shown: " + string.Join (" ", Scenes.Shown.Where (g => g != null && g.activeSelf).Select (g => g.name)));
		if (Host.Log.Count > 0) parts.Add ("calls: " + string.Join (", ", Host.Log));
		Host.Log.Clear ();
		Console.WriteLine (string.Join (" | ", parts));
	}
}
