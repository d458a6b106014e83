/*
 * Shows AdMob banner and interstitial ads through the AdMobPlugin component on the same
 * GameObject, with Unity Ads as a second network. Start assigns the shared static plugin, creates
 * and requests the banner, lays out button rectangles and initializes Unity Ads. The banner and
 * interstitial are shown by load handlers that OnEnable attaches and OnDisable detaches, so a
 * request only leads to display once the plugin reports the ad has loaded.
 */
using UnityEngine;

[RequireComponent(typeof(AdMobPlugin))]
public class AdManager : MonoBehaviour {



	private const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
	private const string INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000001";
	private static Vector2 BUTTON_SIZE = new Vector2(100, 50);
	private Rect buttonPositionShowAds;
	private Rect buttonPositionHideAds;
	private Rect buttonPositionShowInterstitial;
	
	/// <summary>
	/// Assigned in Start, so the static methods below need Start to have run first.
	/// </summary>
	public static AdMobPlugin admob;

	void Start () {
		admob = GetComponent<AdMobPlugin>();
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, false, INTERSTITIAL_ID, false);        
		admob.RequestAd();
		
		buttonPositionShowAds = new Rect((Screen.width - BUTTON_SIZE.x) / 2, (Screen.height - BUTTON_SIZE.y) / 2, BUTTON_SIZE.x, BUTTON_SIZE.y);
		// Each rectangle sits 1.5 button heights below the last: with a height of 50 that is 75
		// pixels down, leaving a 25-pixel gap.
		buttonPositionHideAds = new Rect(buttonPositionShowAds.x, buttonPositionShowAds.y + BUTTON_SIZE.y * 1.5f, buttonPositionShowAds.width, buttonPositionShowAds.height);
		buttonPositionShowInterstitial = new Rect(buttonPositionHideAds.x, buttonPositionHideAds.y + BUTTON_SIZE.y * 1.5f, buttonPositionHideAds.width, buttonPositionHideAds.height);

		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		}

	void OnEnable () {
		AdMobPlugin.AdLoaded += HandleAdLoaded;
		AdMobPlugin.AdClosed += () => { };
		AdMobPlugin.AdFailedToLoad += () => { };
		AdMobPlugin.AdLeftApplication += () => { Debug.Log("AdLeftApplication"); };
		AdMobPlugin.AdOpened += () => { Debug.Log("AdOpened"); };

		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
		AdMobPlugin.InterstitialClosed += () => { };
		AdMobPlugin.InterstitialFailedToLoad += () => { };
		AdMobPlugin.InterstitialLeftApplication += () => { Debug.Log("InterstitialLeftApplication"); };
		AdMobPlugin.InterstitialOpened += () => { Debug.Log("InterstitialOpened"); };
	}
	
	void OnDisable() {
		AdMobPlugin.AdLoaded -= HandleAdLoaded;
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}
	

	public static void showUnityAd()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
		} else
		{
			// Falls back to AdMob when Unity Ads has no ad ready.
			admob.ShowInterstitial();
		}
	}

	public static void showAdMobAd()
	{
		// The result arrives through InterstitialLoaded, whose handler shows the ad.
		admob.RequestInterstitial();
		}





	void HandleAdLoaded() {
		admob.ShowBanner();
	}

	void HandleInterstitialLoaded() {
		admob.ShowInterstitial();
	}



}
