/*
 * Shows Unity Ads and pays 250 coins for each ad that plays to the end, then plays the coin sound.
 * ShowAd hands AdCallbackhandler to the ad through ShowOptions and starts WaitForAd, which freezes
 * game time until the ad stops showing. The coin balance lives in the obscured "coin" preference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Advertisements;

public class ADManager : MonoBehaviour {

	public GameObject menu;
	[SerializeField]
	private string gameID = "YOUR_UNITY_ADS_GAME_ID";

	private Text text;
	public ObscuredInt A;
	void Awake(){
		Advertisement.Initialize (gameID, false);
	}

	public void ShowAd(string zone = ""){
		// An empty zone becomes null, which the ads API treats as its default zone.
		if(string.Equals(zone,string.Empty)){
			zone = null;
		}

		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhandler;

		// If no ad is ready, nothing is shown and time is not paused.
		if(Advertisement.IsReady(zone)){
			Advertisement.Show(zone, options);
			StartCoroutine (WaitForAd ());
		}
	}


	void AdCallbackhandler(ShowResult result){
		switch (result) {

		case ShowResult.Finished:
			Debug.Log ("Ad Finished. Rewarding player...");
			ByeCode();
			Sound.Instance.playercoin();
			break;

		case ShowResult.Skipped:
			Debug.Log ("Ad skipped. Son, I am dissapointed in you");
			break;

		case ShowResult.Failed:
			Debug.Log("I swear this has never happened to me before");
			break;
		}
	}


	public void ByeCode(){
		ObscuredInt price = ObscuredPrefs.GetInt("coin"); // To look this,look to coin for other part of the code.
		ObscuredPrefs.SetInt("coin", price);

		// A stored balance of 100 becomes 350.
		price = price + 250;

		ObscuredPrefs.SetInt("coin", price);
	}


	IEnumerator WaitForAd(){
		// Saved so the earlier scale is restored, not a fixed 1.
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;

		// Gives the ad one frame to start before isShowing is polled.
		yield return null;

		while(Advertisement.isShowing){
			yield return null;
		}

		Time.timeScale = currentTimeScale;
	}
}
