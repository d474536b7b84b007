using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
	public static int score;
	private Text text;

	void Awake () {
		text = GetComponent<Text> ();
	}

	// The stage controllers set score every frame, and the label shows it.
	void Update () {
		text.text = score.ToString ();
	}
}
