/*
 * Keeps the stored high score and the first configured leaderboard in agreement. Once Google Play
 * reports the leaderboards loaded, it syncs the high score and redraws the current UI. SubmitScore
 * and ShowLeaderBoard work on Leaderboards[0] from UltimateMobileSettings.
 */
using UnityEngine;

public class DRADAFEN_LeaderboardManager : CSingletonMonobehaviour<DRADAFEN_LeaderboardManager> {
	
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
		GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderboardLaded;
	}
	void OnLeaderboardLaded(GooglePlayResult result)
	{
		if (result.isSuccess)
		{
			SynchronizeHighScore();		
			CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.UpdateUI( CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.uiState );	
		}	
	}
	
	/// <summary>
	/// Keeps the larger of the two scores. With local 120 and server 150, it stores 150 in prefs
	/// and in Dev1Framework and returns 150. With local 150 and server 120, it writes 150 back,
	/// submits it and returns 150.
	/// </summary>
	public int SynchronizeHighScore() {
		int localHighscore = CSingleton<DRADAFEN_Prefs>.Instance.GetInt( DRADAFEN_Global.HIGHSCORE );
		long serverHighscore = SA_Singleton<UM_GameServiceManager>.Instance.GetCurrentPlayerScore( UltimateMobileSettings.Instance.Leaderboards[0].id );
		if( serverHighscore > localHighscore ) {
			CSingleton<DRADAFEN_Prefs>.Instance.SetInt( DRADAFEN_Global.HIGHSCORE, (int)serverHighscore );	
			CSingletonMonobehaviour<Dev1Framework>.Instance.HighScore = (int)serverHighscore;
			return (int)serverHighscore;
		} 
		CSingleton<DRADAFEN_Prefs>.Instance.SetInt( DRADAFEN_Global.HIGHSCORE, localHighscore );	
		SubmitScore( localHighscore );
		return localHighscore;
	} 
	
	public void ShowLeaderBoard()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer && !GameCenterManager.IsPlayerAuthenticated) {
			MobileNativeMessage msg = new MobileNativeMessage("Game Center Unavailable", "Player is not signed in");
			return;
		}
		SA_Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardUI( UltimateMobileSettings.Instance.Leaderboards[0].id );
	}
	
	public void SubmitScore( int score )
	{
		if(!CSingletonMonobehaviour<DRADAFEN_PlatformManager>.Instance.IsLogIn()) return;
		
		
		long targetScore = SA_Singleton<UM_GameServiceManager>.Instance.GetCurrentPlayerScore( UltimateMobileSettings.Instance.Leaderboards[0].id );
		// Submits only when the score beats the server's current one, and only while the player is
		// logged in.
		if( targetScore < score ) 
			SA_Singleton<UM_GameServiceManager>.Instance.SubmitScore( UltimateMobileSettings.Instance.Leaderboards[0].id, score );
	}
}
