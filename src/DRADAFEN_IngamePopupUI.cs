/*
 * Handles a prompt that offers a continue through an ad. Yes shows the ad when the ad manager is
 * initialised and ready; otherwise it drops all remaining continues and ends the game. No only
 * plays the sound and calls its hook.
 */
using UnityEngine;

public class DRADAFEN_IngamePopupUI : MonoBehaviour 
{
	public static Dev1Framework.OnGameButtonDelegate YesButtonDelegate;
	public static Dev1Framework.OnGameButtonDelegate NoButtonDelegate;

	public void ClickedYesButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		DRADAFEN_Global.Log("unityads init:" + DRADAFEN_UnityAdsManager.isInitialized + ", ready:" + DRADAFEN_UnityAdsManager.IsReady());
		if (DRADAFEN_UnityAdsManager.isInitialized && DRADAFEN_UnityAdsManager.IsReady ())
		{
			gameObject.SetActive(false);
			if (YesButtonDelegate != null)
			{
				YesButtonDelegate();
			}
			DRADAFEN_UnityAdsManager.ShowAd ();
		}else
		{
			Dev1Framework.Instance.GameContinueAvailableCount = 0;
			GameManager.Instance.GameOver ();
		}
	}

	public void ClickedNoButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		if (NoButtonDelegate != null)
		{
			NoButtonDelegate();
		}
	}
	
	/// <summary>
	/// Empty, so calling it has no effect.
	/// </summary>
	public void UpdateUI()
	{

	}
}
