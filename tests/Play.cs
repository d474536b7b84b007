using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty scene, no stored prefs, time running and seeded dice.
public abstract class Play
{
	protected Play ()
	{
		Host.Load ("");
		Host.Loader = null;
		Host.Log.Clear ();
		ObscuredPrefs.DeleteAll ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		Screen.orientation = ScreenOrientation.Portrait;
		Advertisement.result = ShowResult.Finished;
		UnityEngine.Random.InitState (7);
	}

	protected static void Click (string button) => Host.Tap (Scenes.Buttons[button]);
	protected static int Coins => ObscuredPrefs.GetInt ("coin");
	protected static string Label (string name) => GameObject.Find (name).GetComponent<Text> ().text;
	protected static bool Logged (string start) => Host.Log.Any (l => l.StartsWith (start));

	// Puts a trigger where the player stands; the contact begins in the next frame.
	protected static GameObject Touch (Component player, string name, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		g.AddComponent<Collider> ().isTrigger = true;
		g.transform.position = player.transform.position;
		Host.Step ();
		return g;
	}
}
