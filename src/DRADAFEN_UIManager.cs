/*
 * Switches the game's screens from a single UI state and keeps them in step. Start sets the init
 * state. After that, each call to SetUIState or the uiState setter stores the state, shows or
 * hides the background, the login overlay and each screen object, then asks the matching screen to
 * refresh through UpdateUI. Any screen reference left null is skipped. Other code reaches the
 * manager through CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance and can send debug text
 * through Log.
 */
using UnityEngine;


public class DRADAFEN_UIManager : CSingletonMonobehaviour<DRADAFEN_UIManager>
{
	private DRADAFEN_UIState mUIState;
	/// <summary>
	/// Assigning this property runs the whole SetUIState switch with IsDisableBanner false, not
	/// just a field write.
	/// </summary>
	public DRADAFEN_UIState uiState { set { SetUIState(value); } get { return mUIState; } }



	[Header("[UI Objects]")]
	public GameObject Background;
	public GameObject LoginUIObject;
	public DRADAFEN_TitleUI TitleUI;
	public DRADAFEN_IngameUI IngameUI;
	public DRADAFEN_IngamePopupUI IngamePopupUI;
	public DRADAFEN_GameResultUI GameResultUI;
	public DRADAFEN_DebugUI DebugUI;

	void Awake()
	{
		// Keeps this object across scene loads, so the current state and screen references outlive
		// the scene that created them.
		DontDestroyOnLoad(gameObject);
	}

	void CachingUIObjects()
	{
	}

	void Start()
	{
		// The init state hides the background and every screen except the debug UI, which it turns
		// on.
		SetUIState(DRADAFEN_UIState.DRADAFEN_UIState_Init);
	}

	/// <summary>
	/// A state with no case here changes no visibility and only updates mUIState before UpdateUI
	/// runs.
	/// </summary>
	public void SetUIState(DRADAFEN_UIState state, bool IsDisableBanner = false)
	{
		mUIState = state;

		switch (mUIState) {

		case DRADAFEN_UIState.DRADAFEN_UIState_Init:
			SetBackground (false, false);
			if (TitleUI != null) SetActiveUI (TitleUI.gameObject, false);
			if (IngameUI != null) SetActiveUI (IngameUI.gameObject, false);
			if (IngamePopupUI != null) SetActiveUI (IngamePopupUI.gameObject, false);
			if (GameResultUI != null) SetActiveUI (GameResultUI.gameObject, false);
			if (DebugUI != null) SetActiveUI (DebugUI.gameObject, true);
			break;
		
		case DRADAFEN_UIState.DRADAFEN_UIState_TitleUI:
			SetBackground (true, false);
			// On first login the login overlay is shown over the title screen. This method never
			// hides it again; only SetLoginLoading(false) does.
			if (CSingletonMonobehaviour<Dev1Framework>.Instance.IsFirstLogin == true)
				CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.SetLoginLoading (true);
			if (TitleUI != null) SetActiveUI (TitleUI.gameObject, true);
			if (IngameUI != null) SetActiveUI (IngameUI.gameObject, false);
			if (IngamePopupUI != null) SetActiveUI (IngamePopupUI.gameObject, false);
			if (GameResultUI != null) SetActiveUI (GameResultUI.gameObject, false);
			if (IsDisableBanner == false) {
			}
			break;

		case DRADAFEN_UIState.DRADAFEN_UIState_IngameUI:
			SetBackground (false, false);
			if (TitleUI != null) SetActiveUI (TitleUI.gameObject, false);
			if (IngameUI != null) SetActiveUI (IngameUI.gameObject, true);
			if (IngamePopupUI != null) SetActiveUI (IngamePopupUI.gameObject, false);
			if (GameResultUI != null) SetActiveUI (GameResultUI.gameObject, false);
			if (IsDisableBanner == false) {
			}
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI:
			// The popup state leaves IngameUI active beneath the popup, and the background takes
			// the near-invisible colour.
			SetBackground (true, true);
			if (TitleUI != null) SetActiveUI (TitleUI.gameObject, false);
			if (IngameUI != null) SetActiveUI (IngameUI.gameObject, true);
			if (IngamePopupUI != null) SetActiveUI (IngamePopupUI.gameObject, true);
			if (GameResultUI != null) SetActiveUI (GameResultUI.gameObject, false);
			if (IsDisableBanner == false) {
			}
			break;

		case DRADAFEN_UIState.DRADAFEN_UIState_ResultUI:
			SetBackground (true, true);
			if (TitleUI != null) SetActiveUI (TitleUI.gameObject, false);
			if (IngameUI != null) SetActiveUI (IngameUI.gameObject, false);
			if (IngamePopupUI != null) SetActiveUI (IngamePopupUI.gameObject, false);
			if (GameResultUI != null) SetActiveUI (GameResultUI.gameObject, true);
			if (IsDisableBanner == false) {
			}
			break;
		}

		// Runs after the visibility changes, so the screen being refreshed is already active.
		UpdateUI (mUIState);

	}
		
	/// <summary>
	/// Can be called alone to refresh a screen without toggling anything. The init state has no
	/// case and does nothing.
	/// </summary>
	public void UpdateUI(DRADAFEN_UIState state)
	{
		switch (state) {

		case DRADAFEN_UIState.DRADAFEN_UIState_TitleUI:
			if (TitleUI != null) {
				DRADAFEN_TitleUI temp_ui = TitleUI.GetComponent<DRADAFEN_TitleUI> ();
				if (temp_ui != null)
					temp_ui.UpdateUI ();
			}
			break;

		case DRADAFEN_UIState.DRADAFEN_UIState_IngameUI:
			if (IngameUI != null) {
				DRADAFEN_IngameUI temp_ui = IngameUI.GetComponent<DRADAFEN_IngameUI> ();
				if (temp_ui != null)
					temp_ui.UpdateUI ();
			}
			break;

		case DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI:
			if (IngamePopupUI != null) {
				DRADAFEN_IngamePopupUI temp_ui = IngamePopupUI.GetComponent<DRADAFEN_IngamePopupUI> ();
				if (temp_ui != null)
					temp_ui.UpdateUI ();
			}
			break;

		case DRADAFEN_UIState.DRADAFEN_UIState_ResultUI:
			if (GameResultUI != null) {
				DRADAFEN_GameResultUI temp_ui = GameResultUI.GetComponent<DRADAFEN_GameResultUI> ();
				if (temp_ui != null)
					temp_ui.UpdateUI ();
			}
			break;
		
		}
	}

	public void SetBackground(bool isActive, bool isTransparent)
	{
		if (Background != null) {
			Background.SetActive (isActive);

			// When the background is turned off its colour is left unchanged, and the next
			// activation overwrites it.
			if (isActive == true) {
				if (isTransparent == true) {
					//1/255
					UISprite temp = Background.GetComponent<UISprite> ();
					if (temp != null)
						temp.color = new Color (1.0f, 1.0f, 1.0f, (1.0f / 255.0f));
				} else {
					UISprite temp = Background.GetComponent<UISprite> ();
					if (temp != null)
						temp.color = Color.black;

                }
            }
		}
	}

    public void SetActiveUI(GameObject UIObject, bool isActive)
    {
        if (UIObject != null)
            UIObject.SetActive(isActive);
    }

	public void SetLoginLoading(bool IsActive)
	{
		if (LoginUIObject != null)
			LoginUIObject.SetActive (IsActive);
	}

	/// <summary>
	/// Does nothing when no DebugUI is assigned.
	/// </summary>
	public void Log(string msg)
	{
		if (DebugUI != null)
			DebugUI.Log (msg);
	}
}
