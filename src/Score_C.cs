using UnityEngine;
using UnityEngine.UI;

public class Score_C : MonoBehaviour {
	public static int score;
	private Text text;

	void Awake () {
		text = GetComponent<Text> ();
	}

	// Bounce_basics_C1 sets score every frame, and the label shows it.
	void Update () {
		text.text = score.ToString ();
	}
}
