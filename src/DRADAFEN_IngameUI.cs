/*
 * Runs the in-play HUD, writing the running score with an optional unit suffix. It also offers
 * three debug buttons that force game over, add score or add an object.
 */
using UnityEngine;

public class DRADAFEN_IngameUI : MonoBehaviour 
{
	/// <summary>
	/// Awake shows these three buttons only when IsDebugMode is set and hides them otherwise; an
	/// unassigned sprite is skipped.
	/// </summary>
	[Header("[NotGameMode]")]
	public UISprite GameOverButtonSprite;
	public UISprite AddScoreButtonSprite;
	public UISprite AddObjectButtonSprite;
	public UILabel GameScoreLabel;

	void Awake()
	{
		if (GameOverButtonSprite != null)
		{
			GameOverButtonSprite.gameObject.SetActive(Dev1Framework.Instance.IsDebugMode);
		}
		if (AddScoreButtonSprite != null)
		{
			AddScoreButtonSprite.gameObject.SetActive(Dev1Framework.Instance.IsDebugMode);
		}
		if (AddObjectButtonSprite != null)
		{
			AddObjectButtonSprite.gameObject.SetActive(Dev1Framework.Instance.IsDebugMode);
		}
	}

	public void UpdateUI()
	{
		if (GameScoreLabel != null)
		{
			// A null ScoreUnit shows the bare number; otherwise the unit is appended with no
			// space, so score 12 with unit m gives 12m.
			if (Dev1Framework.Instance.ScoreUnit != null)
			{
				GameScoreLabel.text = Dev1Framework.Instance.GameScore.ToString() + Dev1Framework.Instance.ScoreUnit;
			} else {
				GameScoreLabel.text = Dev1Framework.Instance.GameScore.ToString();
			}
		}
	}
	
	public void ClickedGameOverButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_OVER);
	}

	public void ClickedAddScoreButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		Dev1Framework.Instance.AddScore(1, "점");
	}

	public void ClickedAddObjectButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE(Dev1Framework.SoundName.FX_UI_BUTTON);
		Dev1Framework.Instance.AddObject(1);
	}
}
