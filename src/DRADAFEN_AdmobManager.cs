/*
 * Wraps ad display. Start initialises UM_AdManager, hooks the GoogleMobileAd interstitial load and
 * open events, and creates a hidden smart banner at the bottom centre that is refreshed once it
 * has loaded. IsInterstitalLoaded tracks whether the last requested interstitial is ready, and
 * FocusOut and FocusIn hide and show the banner.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_AdmobManager : CSingletonMonobehaviour<DRADAFEN_AdmobManager> {

	#region PUBLIC_VARIABLE	

	public bool IsInterstitalLoaded;
	
	#endregion	
	
	private GoogleMobileAdBanner banner;
	
	
	#region PRIVATE_FUNCTION
	
	// Start Awake()
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}	
	
	// Use this for initialization
	void Start () 
	{
		SA_Singleton<UM_AdManager>.Instance.Init();
		
		GoogleMobileAd.OnInterstitialLoaded+=CB_InterstitialLoaded;
		GoogleMobileAd.OnInterstitialOpened+=CB_InterstitialOpened;

		banner = GoogleMobileAd.CreateAdBanner( TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		if(banner!=null) {
			banner.ShowOnLoad = false;
			StartCoroutine(UpdateBanner());
		}
	}

	/// <summary>
	/// Polls once per frame until the banner reports it has loaded, then calls Refresh a single
	/// time and ends.
	/// </summary>
	IEnumerator UpdateBanner() {
		while(true) {
			if(banner.IsLoaded) {
				banner.Refresh();
				break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// True on every InterstitialIntervalCount-th play: with an interval of 4, counts 4 and 8
	/// qualify, while 0 and 5 do not.
	/// </summary>
	public bool IsShowInterstitialAD() {
		if( CSingletonMonobehaviour< Dev1Framework >.Instance.GamePlayCount > 0 && CSingletonMonobehaviour<Dev1Framework>.Instance.GamePlayCount % CSingletonMonobehaviour< Dev1Framework >.Instance.InterstitialIntervalCount == 0 )
			return true;
		else 
			return false;
	}
	
	public void LoadInterstitialAd() {
		DRADAFEN_Global.Log( "LoadInterstitialAd" );
		IsInterstitalLoaded = false;
		SA_Singleton<UM_AdManager>.Instance.LoadInterstitialAd();
	}
	
	void CB_InterstitialLoaded() {
		DRADAFEN_Global.Log( "CB_InterstitialLoaded" );
		IsInterstitalLoaded = true;	
	}

	public void ShowInterstitialAd() {
		SA_Singleton<UM_AdManager>.Instance.ShowInterstitialAd();
	}	
	
	/// <summary>
	/// Waits frame by frame for CB_InterstitialLoaded to set the flag, then hides the preloader and
	/// shows the ad; LoadInterstitialAd clears the flag before it requests a new ad.
	/// </summary>
	IEnumerator CheckInterstitalLoad() {
		while( false == IsInterstitalLoaded ) {
			DRADAFEN_Global.Log( "CheckInterstitalLoading..." );			
			yield return null;	
		}
		// 로딩 닫기
		CSingletonMonobehaviour< DRADAFEN_PlatformManager >.Instance.SetPreloader( false, "Loading... Please Wait" );

		ShowInterstitialAd();
	} 	

	
	void CB_InterstitialOpened() {
		if( CSingletonMonobehaviour< Dev1Framework >.Instance.gameState == DRADAFEN_GameState.DRADAFEN_GameState_PROMOTION ) {
			CSingletonMonobehaviour< Dev1Framework >.Instance.ProcessGameState( DRADAFEN_GameState.DRADAFEN_GameState_TITLE );
		}
	}	

	public void FocusOut() {
		if(banner!=null) banner.Hide();
	}

	public void FocusIn() {
		if(banner!=null) banner.Show();
	}

	#endregion

	#region PUBLIC_FUNCTION

	#endregion
}
