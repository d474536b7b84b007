/*
 * Loads an AdMob interstitial on Start, and relive shows it about 40% of the time. Instance finds
 * an existing component or creates a GameObject hosting one.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ADMob : MonoBehaviour {

	InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
		this.interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdRequest request = new AdRequest.Builder().Build ();
		this.interstitial.LoadAd (request);
	}

	public void relive(){
		// The int overload excludes 100, so 0–39 of 0–99 gives 40 in 100.
		int Rand = Random.Range (0,100);
		if (Rand<40) {
			this.interstitial.Show();
			// A fresh request so the next call has an ad.
			this.interstitial.LoadAd (new AdRequest.Builder().Build ());
			}
	}
		
	static ADMob _instance;
	public static ADMob Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(ADMob)) as ADMob;
				if(_instance == null){
					_instance = new GameObject ("ADMob").AddComponent<ADMob> ();
				}
			}
			return _instance;
		}
	}
}
