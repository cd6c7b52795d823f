/*
 * Shows the finished game's score and the high score on the result screen and handles its buttons.
 * Each handler first calls its static hook when one is assigned, and each hook is shared by every
 * instance. It then plays the click sound and acts. Share and leaderboard wait out the click sound
 * in a coroutine first; the others act at once.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_GameResultUI : MonoBehaviour {

	public UILabel GameScoreLabel;
	public UILabel HighScoreLabel;

	public static Dev1Framework.OnGameButtonDelegate HomeButtonDelegate;
	public static Dev1Framework.OnGameButtonDelegate RestartButtonDelegate;
	public static Dev1Framework.OnGameButtonDelegate ShareButtonDelegate;
	public static Dev1Framework.OnGameButtonDelegate LeaderboardButtonDelegate;
	public static Dev1Framework.OnGameButtonDelegate WatchViewButtonDelegate;

	/// <summary>
	/// The labels are filled once at start, so later score changes appear only if UpdateUI is
	/// called again.
	/// </summary>
	void Start () {
		UpdateUI();
	}
	
	public void UpdateUI()
	{
		if (GameScoreLabel != null)
		{
			GameScoreLabel.text = Dev1Framework.Instance.GameScore.ToString();
		}
		
		if (HighScoreLabel != null)
		{
			HighScoreLabel.text = Dev1Framework.Instance.HighScore.ToString();
		}
	}

	public void ClickedHomeButton()
	{
		if (HomeButtonDelegate != null)
		{
			HomeButtonDelegate();
		}

		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_TITLE);
	}
	
	public void ClickedRestartButton()
	{
		if (RestartButtonDelegate != null)
		{
			RestartButtonDelegate();
		}

		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		Dev1Framework.Instance.InitGame();
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING);
	}
	
	public void ClickedShareButton()
	{
		if (ShareButtonDelegate != null)
		{
			ShareButtonDelegate();
		}

		// The share event is sent on click, before the sound delay, so it is recorded even if
		// disabling the object stops the coroutine.
		GoogleAnalytics.SendShare();
		StartCoroutine(ClickedShareButtonCoroutine());
	}

	IEnumerator ClickedShareButtonCoroutine()
	{
		float clipLength = DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		float timeElapsed = 0.0f;
		// Unscaled time keeps the wait running even when Time.timeScale is zero; a 0.3 s clip at
		// 60 fps waits about 18 frames.
		while (timeElapsed < clipLength) 
		{
			timeElapsed += Time.unscaledDeltaTime;
			yield return null;
		}
		DRADAFEN_PlatformManager.Instance.ShareGameResult(Dev1Framework.Instance.GameScore);
	}
	
	public void ClickedLeaderboardButton()
	{
		if (LeaderboardButtonDelegate != null)
		{
			LeaderboardButtonDelegate();
		}
		
		StartCoroutine(ClickedLeaderboardButtonCoroutine());
	}
	
	IEnumerator ClickedLeaderboardButtonCoroutine()
	{
		float clipLength = DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		float timeElapsed = 0.0f;
		// Same wait as the share coroutine; a clip length of zero or less skips the loop and opens
		// the leaderboard at once.
		while (timeElapsed < clipLength) 
		{
			timeElapsed += Time.unscaledDeltaTime;
			yield return null;
		}
		DRADAFEN_LeaderboardManager.Instance.ShowLeaderBoard();
	}

	
	public void ClickedWatchViewButton()
	{
		if (WatchViewButtonDelegate != null)
		{
			WatchViewButtonDelegate();
		}

		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		DRADAFEN_EveryplayManager.Instance.EveryplayRecordShowView();
	}
	
	public void ClickedMoreGamesButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		DRADAFEN_PlatformManager.Instance.GoToStoreHome();
	}
}
