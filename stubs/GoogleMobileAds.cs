// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ad network is reached; an interstitial
// that is shown says so in Host.Log.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd
	{
		readonly string unitId;
		public InterstitialAd (string unitId) => this.unitId = unitId;
		public void LoadAd (AdRequest request) => Host.Log.Add ("interstitial loaded " + unitId);
		public void Show () => Host.Log.Add ("interstitial shown");
	}
}
