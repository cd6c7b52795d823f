/*
 * Drives the game through a state machine. ProcessGameState records the new state, ignores a
 * repeat of the last handled one, runs the built-in step for that state, and then calls any
 * delegate registered for it in GameStateDelegates. Start runs the state set in the Inspector,
 * which chains INIT to INTRO, while TITLE resets the round and moves on to LOGIN. Counters and
 * scores are stored only in DRADAFEN_XORValue form, and score and object changes feed the UI,
 * achievement and leaderboard singletons.
 */
using UnityEngine;

public class Dev1Framework : CSingletonMonobehaviour<Dev1Framework> {
	#region CONST_VARIABLES
	/// <summary>
	/// Clip names that the screens play.
	/// </summary>
	public class SoundName {
		public const string FX_UI_BUTTON = "FX_UI_BUTTON";
	}
	#endregion
	#region PUBLIC_VARIABLE

	[Header( "[GameInfo]")]
	[Tooltip("게임 패키지명")]
	public string GamePackageName;
	[HideInInspector]
	public bool   IsFirstLogin;
	[HideInInspector]
	public bool   IsEnableBackKey;

	[Header( "[Debug Mode]")]
	public bool		IsDebugMode;			
	[Tooltip("Game을 붙이지 않은 상태의 테스트인지 여부")]
	public bool		IsNotGameMode;			
	[Tooltip("HighScore를 초기화할지 여부")]
	public bool		IsInitHighScore;		
	[Tooltip("FrameRate 표시 여부")]
	public bool		IsShowFrameRate;
	[Tooltip("LogMessage 표시 여부")]
	public bool		IsShowLogMessage;
	[Tooltip("ScreenLogMessage 표시 여부")]
	public bool		IsShowScreenLogMessage;
	[Tooltip("FunctiosnButtonBox 표시 여부")]
	public bool		IsShowFunctionsButtonBox;
	[Tooltip("BannerArea 표시 여부")]
	public bool		IsShowBannerArea;
	[Tooltip("BannerAD 강제 숨김 여부")]
	public bool		ForceHideBannerAD;
	[Tooltip("UnityAds 테스트모드 여부")]
	public bool		UnityAdsTestMode;
	[Tooltip("게임 이어하기 가능 횟수 초기화값")]
	public int		GameContinueInitCount = 1;
	
	#endregion
	
	#region PRIVATE_VARIABLE
	[Tooltip("진행중인 GameState")]
	public DRADAFEN_GameState gameState = DRADAFEN_GameState.DRADAFEN_GameState_INIT;

	/// <summary>
	/// ProcessGameState compares against this to drop a call that repeats the last handled state.
	/// </summary>
	private DRADAFEN_GameState prevGameState = DRADAFEN_GameState.DRADAFEN_GameState_NONE;

	[Header( "[AD Settings]")]
	[Tooltip("전면광고 노출 간격")]
	public int		InterstitialIntervalCount = 4;
	[Tooltip("UnityAds AndroidID")]
	public string	UnityAdsAndroidID = string.Empty;
	[Tooltip("UnityAds iOSID")]
	public string	UnityAdsIOSID = string.Empty;

	/// <summary>
	/// These backing fields hold the DRADAFEN_XORValue form, not the plain number, so set and read
	/// them only through the properties below or the conversion is skipped.
	/// </summary>
	[HideInInspector]
	private int mGamePlayCount;
	private int mGameContinueAvailableCount;
	private int mGameObjectCount;
	private int mGameScore;
	private int mHighScore;
	private string mScoreUnit;
	#endregion

	#region PRIVATE_FUNCTION
	
	// Start Awake()
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}	
	
	// MainGame Level로드 완료시 처리
	void OnLevelWasLoaded(int level) {
		// Build index 1 is the game level; once it has loaded, the machine is sent to TITLE.
		if( level == 1 ) {
			// GameLevel 로드 완료
			ProcessGameState( DRADAFEN_GameState.DRADAFEN_GameState_TITLE );
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		ProcessGameState( gameState );
	}
	
    /// <summary>
    /// GameState에 따른 게임진행처리
    /// </summary>
    /// <param name="gameState">진행할 GameState</param>
	public void ProcessGameState( DRADAFEN_GameState gameState )
	{
		this.gameState = gameState;
		
		// Only a repeat of the last fully handled state is dropped, and the delegate for that
		// state does not fire again either.
		if( this.gameState == prevGameState ) {
			// 이전 진행상태와 중복인 경우
			return ;
		}
		
		switch( gameState )
		{
		case DRADAFEN_GameState.DRADAFEN_GameState_INIT:
			// Init
			Screen.SetResolution( Screen.width, Screen.height, true );
			Init();
			break;
		case DRADAFEN_GameState.DRADAFEN_GameState_INTRO:
			// Splash
        	CSingletonMonobehaviour< DRADAFEN_SplashManager >.Instance.StartSplash();
			break;
		// Login runs one second later through Invoke, which finds the method by the name "Login";
		// renaming that method breaks the call.
		case DRADAFEN_GameState.DRADAFEN_GameState_LOGIN:
			// Login
			Invoke("Login", 1f);
			break;
		case DRADAFEN_GameState.DRADAFEN_GameState_PROMOTION:
			// Promotion
			Promotion();
			break;
		case DRADAFEN_GameState.DRADAFEN_GameState_TITLE:
			// Title
			Screen.SetResolution( Screen.width, Screen.height, true );
			Title();		
			break;
		case DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING:
			// GameStart
			GameStart();
			break;		
		case DRADAFEN_GameState.DRADAFEN_GameState_GAME_OVER:
			// GameOver
			GameOver();		
			break;		
		}
		// Indexed by the enum value; the array holds STATE_MAX entries, one per real state.
		if(GameStateDelegates[(int)gameState] != null) {
			GameStateDelegates[(int)gameState]();
		}	
		// This runs after any nested call made by the state step, so it takes this.gameState as
		// that call left it. For INIT, Init has already moved the machine to INTRO, so the INIT
		// delegate fires after the INTRO one and prevGameState ends as INTRO. TITLE likewise ends
		// at LOGIN.
		prevGameState = this.gameState;
	}
	
    /// <summary>
    /// Init
    /// </summary>
	private void Init() {
		CSingletonMonobehaviour< DRADAFEN_UIManager >.Instance.SetUIState( DRADAFEN_UIState.DRADAFEN_UIState_Init, false );		
		CSingletonMonobehaviour< DRADAFEN_PlatformManager >.Instance.InitPlatform();
		
		// The play count restarts at zero on each INIT, so the interstitial interval counts from
		// that point.
		GamePlayCount = 0;
		IsFirstLogin = true;
		IsEnableBackKey = false;
		
		if( IsInitHighScore ) {
			CSingleton<DRADAFEN_Prefs>.Instance.SetInt( DRADAFEN_Global.HIGHSCORE, 0 );		
		}
		// Recurses into ProcessGameState while the INIT call is still in progress.
		CSingletonMonobehaviour<Dev1Framework>.Instance.ProcessGameState( DRADAFEN_GameState.DRADAFEN_GameState_INTRO );
	}
	
	
    /// <summary>
    /// Game 초기화
    /// </summary>
	public void InitGame() {
		// Each round starts with GameContinueInitCount continues; for example, 1 allows one
		// continue popup before the results.
		GameContinueAvailableCount = GameContinueInitCount;
		GameObjectCount = 0;
		InitScore();
	}
	
    /// <summary>
    /// Login
    /// </summary>
	void Login() {
		DRADAFEN_Global.Log("Login");
		if( false == IsFirstLogin ) {
			return ;
		}
		CSingletonMonobehaviour< DRADAFEN_PlatformManager >.Instance.Login();	
	}
	
    /// <summary>
    /// Promotion (보통 Interstitial, Popup형의 전면 광고 실행시)
    /// </summary>
	void Promotion() {
		// This only asks the ad manager to show the ad;
		// DRADAFEN_AdmobManager.CB_InterstitialOpened moves the state on to TITLE once the ad
		// opens.
		CSingletonMonobehaviour< DRADAFEN_AdmobManager >.Instance.ShowInterstitialAd();
	}
	
    /// <summary>
    /// Title
    /// </summary>
	void Title() {
		DRADAFEN_Global.Log("Title");
		InitGame();
		CSingletonMonobehaviour< DRADAFEN_UIManager >.Instance.SetUIState( DRADAFEN_UIState.DRADAFEN_UIState_TitleUI, false );

		
		ProcessGameState( DRADAFEN_GameState.DRADAFEN_GameState_LOGIN );
	}	
	
	void GameStart() {
		DRADAFEN_Global.Log("GameStart");

		DRADAFEN_UnityAdsManager.CheckInitialize();

		// A start from the continue popup is a resumed round, so the play count and the play
		// analytics event are counted only when coming from any other UI.
		if( CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.uiState!=DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI ) {
			CSingletonMonobehaviour<Dev1Framework>.Instance.IncreasePlayCount();
			
			GoogleAnalytics.SendGamePlay();
		} else {
			GoogleAnalytics.SendGameContinue();
		}
		
		CSingletonMonobehaviour< DRADAFEN_UIManager >.Instance.SetUIState( DRADAFEN_UIState.DRADAFEN_UIState_IngameUI, false );

	}
	

	public void GameOver() {
		// With GameContinueInitCount set to 1, the first GameOver drops the count to 0 and shows
		// the continue popup, and the second goes to GameResult.
		if( GameContinueAvailableCount > 0 ) {
			GameContinueAvailableCount--;
			CSingletonMonobehaviour< DRADAFEN_UIManager >.Instance.SetUIState( DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI, false );
		} else
			GameResult();
	}
	
	
	void GameResult() {
		// The high score is settled before the result UI is set, and each finished round then adds
		// one to the PLAYCOUNT achievements.
		CheckHighScore();
		CSingletonMonobehaviour< DRADAFEN_UIManager >.Instance.SetUIState( DRADAFEN_UIState.DRADAFEN_UIState_ResultUI, false );
		
		CSingletonMonobehaviour< DRADAFEN_AchievementManager >.Instance.IncreaseAchievement(1,ACHIEVEMENT_TYPE.PLAYCOUNT);
	}
	
	void CheckHighScore() {
		// A new record is written to prefs before SynchronizeHighScore, so the leaderboard manager
		// reads it as the local value and submits it when the server score is lower.
		if( GameScore > HighScore ) {
			HighScore = GameScore;
			CSingleton<DRADAFEN_Prefs>.Instance.SetInt( DRADAFEN_Global.HIGHSCORE, HighScore );	
			CSingletonMonobehaviour<DRADAFEN_LeaderboardManager>.Instance.SynchronizeHighScore();
			CSingletonMonobehaviour<DRADAFEN_SoundManager>.Instance.PlaySE( "FX_UI_NEWRECORD" );
		}		
	}
	
	public delegate void OnGameButtonDelegate();
	/// <summary>
	/// GameStateDelegates is static, so its registrations are shared by every caller; add handlers
	/// with += so other handlers are kept.
	/// </summary>
	public delegate void OnGameStateDelegate();
	/// <summary>
	/// One slot per DRADAFEN_GameState value, called after the built-in handling of that state.
	/// </summary>
	public static OnGameStateDelegate[] GameStateDelegates
                                = new OnGameStateDelegate[(int)DRADAFEN_GameState.DRADAFEN_GameState_STATE_MAX];	

	#endregion
	
	#region SCORE_FUNCTIONS
	/// <summary>
	/// Every get and set passes through DRADAFEN_XORValue, so compound updates such as
	/// GamePlayCount++ or GameScore += n decode, add and encode again.
	/// </summary>
	public int GamePlayCount {
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGamePlayCount); }
		set { mGamePlayCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}	
	public int GameContinueAvailableCount {
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGameContinueAvailableCount); }
		set { mGameContinueAvailableCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int GameObjectCount {
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGameObjectCount); }
		set { mGameObjectCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}	
	public int GameScore {
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mGameScore); }
		set { mGameScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int HighScore {
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mHighScore); }
		set { mHighScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public string ScoreUnit {
		get { return mScoreUnit; }
		set { mScoreUnit = value; }
	}
	#endregion


	#region SCORE_FUNCTIONS
	void InitScore() {
		ScoreUnit = "m";
		GameScore = 0;
		// HighScore comes from SynchronizeHighScore, which is the larger of the stored local score
		// and the server score, not just the value in prefs.
		HighScore = CSingletonMonobehaviour<DRADAFEN_LeaderboardManager>.Instance.SynchronizeHighScore();		
	}
	
	public void AddScore( int addScore, string unitString = null ) {
		// SCORE achievements get the running total, while ACCUM_SCORE gets only the increment.
		// Omitting unitString sets ScoreUnit to null, replacing the "m" set by InitScore.
		GameScore += addScore;
		ScoreUnit = unitString;
		CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.UpdateUI( DRADAFEN_UIState.DRADAFEN_UIState_IngameUI );		
		CSingletonMonobehaviour<DRADAFEN_AchievementManager>.Instance.IncreaseAchievement(GameScore,ACHIEVEMENT_TYPE.SCORE);
		CSingletonMonobehaviour<DRADAFEN_AchievementManager>.Instance.IncreaseAchievement(addScore,ACHIEVEMENT_TYPE.ACCUM_SCORE);
	}

	public void SetScore( int score, string unitString = null ) {
		// For example, with GameScore 120 and score 150, a diff of 30 goes to ACCUM_SCORE; a lower
		// score passes 0 rather than a negative step.
		int scoreDiff = score - GameScore;
		GameScore = score;
		ScoreUnit = unitString;
		CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.UpdateUI( DRADAFEN_UIState.DRADAFEN_UIState_IngameUI );		
		CSingletonMonobehaviour<DRADAFEN_AchievementManager>.Instance.IncreaseAchievement(GameScore,ACHIEVEMENT_TYPE.SCORE);
		CSingletonMonobehaviour<DRADAFEN_AchievementManager>.Instance.IncreaseAchievement(scoreDiff>0?scoreDiff:0,ACHIEVEMENT_TYPE.ACCUM_SCORE);
	}	
	
	public void AddObject( int count ) {
		GameObjectCount += count;
		CSingletonMonobehaviour<DRADAFEN_AchievementManager>.Instance.IncreaseAchievement(count,ACHIEVEMENT_TYPE.ACCUM_OBJECT);
	}	

	public void IncreasePlayCount() {
		GamePlayCount ++;
		DRADAFEN_Global.Log( "PlayCount:" + GamePlayCount );
	}
	#endregion
}
