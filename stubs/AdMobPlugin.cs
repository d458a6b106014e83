// Stand-in for the AdMob plug-in, an ad service that can't be had here: a request loads at once and
// raises its event, and a show prints what would be shown.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	public enum AdSize { SMART_BANNER }

	public static event Action AdLoaded, AdClosed, AdFailedToLoad, AdLeftApplication, AdOpened;
	public static event Action InterstitialLoaded, InterstitialClosed, InterstitialFailedToLoad, InterstitialLeftApplication, InterstitialOpened;
	string banner, interstitial;//ad unit ids

	public void CreateBanner(string bannerId, AdSize size, bool onTop, string interstitialId, bool testing) {
		banner = bannerId;
		interstitial = interstitialId;
		Console.WriteLine("admob: " + size + " banner created for " + banner);
	}

	public void RequestAd() { AdLoaded?.Invoke(); }

	public void ShowBanner() { Console.WriteLine("admob: banner shown for " + banner); }

	public void RequestInterstitial() { InterstitialLoaded?.Invoke(); }

	public void ShowInterstitial() { Console.WriteLine("admob: interstitial shown for " + interstitial); }
}
