using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Video ads for the continue offer; closing the ad starts the round again.
/// </summary>
public static class DRADAFEN_UnityAdsManager {
	#region PUBLIC_VARIABLE
	public static bool isInitialized { get { return Advertisement.isInitialized; } }
	#endregion

	#region PUBLIC_METHODS
	/// <summary>
	/// Initialises the ads service once, with the framework's id for this platform.
	/// </summary>
	public static void CheckInitialize() {
		if( isInitialized )
			return;
		string gameId = ( Application.platform == RuntimePlatform.IPhonePlayer ) ? Dev1Framework.Instance.UnityAdsIOSID : Dev1Framework.Instance.UnityAdsAndroidID;
		Advertisement.Initialize( gameId, Dev1Framework.Instance.UnityAdsTestMode );
	}

	public static bool IsReady() {
		return Advertisement.IsReady();
	}

	public static void ShowAd() {
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show( options );
	}
	#endregion

	#region PRIVATE_FUNCTION
	/// <summary>
	/// Whatever the result, the round goes on; GameStart sees the popup state and counts a continue.
	/// </summary>
	private static void HandleShowResult( ShowResult result ) {
		DRADAFEN_Global.Log( "UnityAds result:" + result );
		Dev1Framework.Instance.ProcessGameState( DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING );
	}
	#endregion
}
