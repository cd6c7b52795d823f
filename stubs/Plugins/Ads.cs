// Stand-in for the ad plug-ins: interstitials that load and open on request, a banner that loads
// a frame after it is made, and the video ads service, whose ad is ready once initialised and
// closes, finished, a frame after it is shown. Plain: nothing is shown.
using System;
using UnityEngine;

public class UM_AdManager : SA_Singleton<UM_AdManager>
{
	public void Init() { Debug.Log("[Ads] Init"); }
	public void LoadInterstitialAd() { Engine.Later(() => { if (GoogleMobileAd.OnInterstitialLoaded != null) GoogleMobileAd.OnInterstitialLoaded(); }); }
	public void ShowInterstitialAd() { Engine.Later(() => { if (GoogleMobileAd.OnInterstitialOpened != null) GoogleMobileAd.OnInterstitialOpened(); }); }
}

public static class GoogleMobileAd
{
	public static Action OnInterstitialLoaded;
	public static Action OnInterstitialOpened;

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner();
		Engine.Later(() => banner.IsLoaded = true);
		return banner;
	}
}

public class GoogleMobileAdBanner
{
	public bool ShowOnLoad = true;
	public bool IsLoaded { get; internal set; }
	public bool IsVisible { get; private set; }
	public int RefreshCount { get; private set; }

	public void Refresh() { RefreshCount++; }
	public void Show() { IsVisible = true; Debug.Log("[Ads] Banner shown"); }
	public void Hide() { IsVisible = false; Debug.Log("[Ads] Banner hidden"); }
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }
		public static void Show(ShowOptions options)
		{
			Debug.Log("[Ads] Video ad shown");
			Engine.Later(() => { if (options.resultCallback != null) options.resultCallback(ShowResult.Finished); });
		}
	}
}
