/*
 * Shows the static Name after a space, polled every 0.2 seconds; Awake clears it, erasing any
 * earlier value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Character_Name : MonoBehaviour {

	public static string Name;
	private Text text;
	string strEmpty = " ";

	// Use this for initialization
	void Awake () {
		text = GetComponent<Text> ();
		Name = string.Empty;
		InvokeRepeating ("CheckName", 0.2f, 0.2f);
	}

	void CheckName(){
		text.text = strEmpty + Name;
	}
}
