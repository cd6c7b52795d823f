/*
 * Drives the title screen by filling the high score label and the sound and record toggles from
 * the framework and stored options, then handling each title button. Most click handlers first
 * call an optional static hook and then play the button sound. The leaderboard, achievement and
 * guide handlers wait in a coroutine for that clip to finish before opening their screen. The
 * toggle handlers store the toggle state as 1 or 0 in prefs. Once the framework reports that the
 * first login is over, Update removes the touch-blocking collider and the login loading indicator.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_TitleUI : MonoBehaviour
{
    public UILabel TitleLabel = null;
    public UILabel HighScoreLabel = null;
    public UIToggle SoundToggle = null;
    public UIToggle RecordToggle = null;
    public UIButton RecordToggleButton = null;

    public BoxCollider TouchDisableCollider = null;
    public GameObject GameGuideObject = null;

    /// <summary>
    /// These hooks are static, so one assignment serves every instance, and a null hook is skipped.
    /// </summary>
    public static Dev1Framework.OnGameButtonDelegate StartButtonDeleage = null;
    public static Dev1Framework.OnGameButtonDelegate LeaderboardButtonDelegate = null;
    public static Dev1Framework.OnGameButtonDelegate AchievementButtonDelegate = null;
    public static Dev1Framework.OnGameButtonDelegate SoundButtonDelegate = null;
    public static Dev1Framework.OnGameButtonDelegate RecordButtonDelegate = null;
    public static Dev1Framework.OnGameButtonDelegate GameGuideButtonDelegate = null;
    public static Dev1Framework.OnGameButtonDelegate GameGuideBackButtonDelegate = null;

    // Use this for initialization
    void Start()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        if (HighScoreLabel != null)
        {
            HighScoreLabel.text = Dev1Framework.Instance.HighScore.ToString();
        }
        if (SoundToggle != null)
        {
            SoundToggle.value = DRADAFEN_Global.IsOptionEnable(DRADAFEN_Global.SOUND_ENABLE, 1);
        }
        if (RecordToggle != null)
        {
            {
                // When the recorder is not ready, the toggle is locked through
                // SetRecordToggleButton(false), but its value is still loaded from prefs below.
                // Nothing here unlocks it again once the recorder becomes ready.
                bool bIsReadyRecording = DRADAFEN_EveryplayManager.Instance.IsReadyRecording;

                if (bIsReadyRecording == false)
                {
                    SetRecordToggleButton(false);
                }
            }
            RecordToggle.value = DRADAFEN_Global.IsOptionEnable(DRADAFEN_Global.RECORD_ENABLE, 0);
        }
    }

    public void ClickedStartButton()
    {
		if (StartButtonDeleage != null)
		{
			StartButtonDeleage();
		}

        DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

		// The hook and the button sound run first, and only then does the framework switch to the
		// playing state.
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING);
	}

	public void ClickedLeaderboardButton()
	{
		if (LeaderboardButtonDelegate != null)
		{
			LeaderboardButtonDelegate();
		}

		StartCoroutine(ClickedLeaderboardButtonCoroutine());
	}

	private IEnumerator ClickedLeaderboardButtonCoroutine()
	{
		// The clip length returned here sets how long to wait. A length of zero or less skips the
		// loop, so the leaderboard opens on the coroutine's first step.
		float clipLength = DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

		float timeElapsed = 0.0f;
		// Unscaled time keeps the wait going even when Time.timeScale is zero. For example, a 0.3
		// second clip at 60 frames per second takes about 18 frames.
		while (timeElapsed < clipLength)
		{
			timeElapsed += Time.unscaledDeltaTime;
			yield return null;
		}

		DRADAFEN_LeaderboardManager.Instance.ShowLeaderBoard();
	}

	public void ClickedAchivementButton()
	{
		if (AchievementButtonDelegate != null)
		{
			AchievementButtonDelegate();
		}

		StartCoroutine(ClickedAchivementButtonCoroutine());
	}

	private IEnumerator ClickedAchivementButtonCoroutine()
	{
		float clipLength = DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

		float timeElapsed = 0.0f;
		while (timeElapsed < clipLength)
		{
			timeElapsed += Time.unscaledDeltaTime;
			yield return null;
		}

        DRADAFEN_AchievementManager.Instance.ShowAchievement();
	}

	public void ClickedSoundToggleButton()
	{
		if (SoundButtonDelegate != null)
		{
			SoundButtonDelegate();
		}

        int nValue = 0;

		if (SoundToggle)
		{
			// The stored value is read back on the next UpdateUI through IsOptionEnable.
			nValue = (SoundToggle.value == true) ? 1 : 0;
			DRADAFEN_Prefs.Instance.SetInt(DRADAFEN_Global.SOUND_ENABLE, nValue);
		}

        // Background music plays only when sound is on and the first login has finished; in every
        // other case it is stopped.
        if (SoundToggle.value == true && Dev1Framework.Instance.IsFirstLogin == false)
        {
            DRADAFEN_SoundManager.Instance.PlayBGM("BGM_Ingame");
        }
        else
        {
            DRADAFEN_SoundManager.Instance.StopBGM();
        }
    }

	public void ClickedRecordToggleButton()
	{
		if (RecordButtonDelegate != null)
		{
			RecordButtonDelegate();
		}

		int nValue = 0;

		if (RecordToggle)
		{
			nValue = (RecordToggle.value == true) ? 1 : 0;
			DRADAFEN_Prefs.Instance.SetInt(DRADAFEN_Global.RECORD_ENABLE, nValue);
		}
	}

	public void ClickedMoreGamesButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

        DRADAFEN_PlatformManager.Instance.GoToStoreHome();
    }

    /// <summary>
    /// Disabling turns off the toggle's collider so it stops receiving clicks, and it shows the
    /// toggle in the Pressed state. Enabling returns the toggle to Normal. Passing true makes the
    /// state change at once rather than through a transition.
    /// </summary>
    public void SetRecordToggleButton(bool IsEnable)
    {
        if (RecordToggle != null)
        {
            {
                BoxCollider collider = RecordToggle.gameObject.GetComponent<BoxCollider>();

                if (collider != null)
                {
                    collider.enabled = IsEnable;
                }
            }

            UIButton ToggleButton = RecordToggle.gameObject.GetComponent<UIButton>();

            if (ToggleButton != null)
            {
                if (IsEnable == true)
                {
                    ToggleButton.SetState(UIButtonColor.State.Normal, true);
                }
                else
                {
                    ToggleButton.SetState(UIButtonColor.State.Pressed, true);
                }
            }
        }
    }

    public void ClickedGameGuideButton()
    {
        if (GameGuideButtonDelegate != null)
        {
            GameGuideButtonDelegate();
        }

        StartCoroutine(ClickedGameGuideButtonCoroutine());
    }

    private IEnumerator ClickedGameGuideButtonCoroutine()
    {
        float clipLength = DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

        float timeElapsed = 0.0f;
        while (timeElapsed < clipLength)
        {
            timeElapsed += Time.unscaledDeltaTime;
            yield return null;
        }

        if (GameGuideObject != null)
        {
            GameGuideObject.SetActive(true);
        }
    }

    /// <summary>
    /// The check uses activeSelf, so it reports the popup's own flag even when a parent is
    /// inactive. It returns false when no guide object is assigned.
    /// </summary>
    public bool IsOpenedGameGuidePopup()
    {
        if (GameGuideObject != null)
        {
            return GameGuideObject.activeSelf;
        }

        return false;
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame. The collider is written only while it is still enabled, but
        // SetLoginLoading(false) is called on every frame after login.
        if (Dev1Framework.Instance.IsFirstLogin == false)
        {
            if (TouchDisableCollider != null && TouchDisableCollider.enabled == true)
            {
                TouchDisableCollider.enabled = false;
            }

            DRADAFEN_UIManager.Instance.SetLoginLoading(false);
        }
    }
}
