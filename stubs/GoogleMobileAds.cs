// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service that is not
// served here: an interstitial is loaded once LoadAd is called, and Show prints a line and uses
// it up.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd {
		readonly string unitId;
		bool loaded;

		public InterstitialAd(string unitId) { this.unitId = unitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }

		public void Show() {
			Console.WriteLine("ad: interstitial " + unitId + " shown");
			loaded = false;
		}
	}
}
