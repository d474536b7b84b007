/*
 * Shows the saved "coin" balance after a space in the attached Text, refreshed every 0.2 seconds,
 * starting 0.2 seconds after Awake.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Character_Coin : MonoBehaviour {
	private Text text;
	string strEmpty = " ";
	string strCoin = "coin";

	// Use this for initialization
	void Awake () {
		text = GetComponent<Text> ();
		InvokeRepeating ("CheckCoin", 0.2f, 0.2f);
	}

	private void CheckCoin(){
		text.text = strEmpty + ObscuredPrefs.GetInt (strCoin);
	}
}
