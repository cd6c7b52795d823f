using UnityEngine;
using System;

/// <summary>
/// Central game state holder; other game objects read its tuning fields and game state through the
/// singleton, so changing a field's meaning changes Cloud, Fuel and Hill behaviour too.
/// </summary>
public class GameManager : CSingletonMonobehaviour<GameManager> {
    [Header("[GAME INFO]")]
    public Transform OffsetObject;                          // 좌표 이동용 게임오브젝트
    public CameraEffect MyCameraEffect;                     // 카메라 이펙트
    public GameObject ExpolosionPrefab;                     // 폭발 프리팹(열기구 파괴시 생성)
    public GameObject DeadPersonPrefab;                     // 묘지 개인 프리팹
    [Tooltip("게임오버 이벤트를 위한 횟수 목록")]
    public int[] GameoverEventCountList;			        // 게임오버 이벤트를 위한 횟수 목록
    [Tooltip("유저가 죽은 횟수")]
    public int GameoverCount;                               // 유저가 죽은 횟수

    // 스테이지 관련
    [Tooltip("스테이지 수(수정x)")]
    public int StageMax = 3;                                // 스테이지 수
    [HideInInspector]
    public int StageIndex;                                  // 스테이지 인덱스(단계를 반복할때마다 약간씩 변경됨)
    [HideInInspector]
    public int TurningAreaCount;                            // 굽이 단계 갯수
    [HideInInspector]
    public int TurningCount;                                // 완료된굽이의 수

    [Header("[DEBUG MODE]")]
    [Tooltip("신 모드(죽지않음)")]
    public bool IsGodMode;                                  // 디버그 모드
    [Tooltip("무한 연료 모드")]
    public bool IsInifiniteFuelMode;                        // 무한 연료

    [Header("[FUEL INFO]")]
    [Tooltip("연료 최대 갯수")]
    public int FuelMaxCount = 30;                           // 연료 최대 갯수    
    [Tooltip("남은 연료 보유 갯수(Don't change)")]
    int mRemainedFuelCount;                                 // 남은 연료 보유 갯수
    public int RemainedFuelCount {
        // The backing field is never the plain number; all reads and writes must go through this
        // property, or the stored value and the shown value will disagree.
        get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mRemainedFuelCount); }
        set { mRemainedFuelCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
    }
    [Tooltip("연료를 사용하기 위한 터치 홀드 시간")]
    public float UsingMomentumHoldTime = 0.2f;              // 추진력 사용을 위한 터치 홀드 시간
    [Tooltip("연료 생성 간격")]
    public int CreatingFuelInterval = 12;                   // 연료 생성 간격
    [Tooltip("연료 생성 위치 비율(상,중,하 순서)")]
    public float[] FuelCreationRateList;                    // 연료 생성 위치 비율(상,중,하 순서)
    [Tooltip("연료 생성 위치 마진(구석으로부터 떨어질 거리, 상하단만)")]
    public float FuelCreationMargin = 0.2f;                 // 연료 생성 위치 마진(상,하단 마진)
    [Tooltip("최소 연료 생성 위치 마진(구석으로부터 떨어질 거리, 상하단만)")]
    public float FuelCreationMinMargin = 1.0f;              // 최소 연료 생성 위치 마진(상,하단 마진)
    [Tooltip("연료 획득으로 얻게되는 보유연료 증가치")]
    public int GetFuelCount = 10;                           // 연료 추가 갯수
    [Tooltip("연료 게이지 단계별 수치율")]
    public float[] FuelGaugeStepRateList;                   // 연료 게이지 단계별 수치율
    [Tooltip("난이도 조절을 위한 가이드 연료 초기 횟수(가운데로 생성)")]
    public int GuideFuelInitCount = 0;                      // 난이도 조절을 위한 가이드 연료 초기 횟수(가운데로 생성)
    [HideInInspector]
    [Tooltip("난이도 조절을 위한 가이드 연료 횟수(가운데로 생성)")]
    public int GuideFuelCount = 0;                          // 난이도 조절을 위한 가이드 연료 의 횟수(가운데로 생성)
   

    [Header("[CLOUD INFO]")]
    [Tooltip("구름 생성 간격 초기값")]
    public int CreatingCloudInitInterval = 20;              // 구름 생성 초기 간격
    [Tooltip("구름 생성 간격")]
    public int CreatingCloudInterval = 20;                  // 구름 생성 간격
    [Tooltip("최소 구름 생성 간격")]
    public int CreatingCloudMinInterval = 15;               // 최소 구름 생성 간격
    [Tooltip("구름 생성 위치 비율(상,중,하 순서)")]
    public float[] CloudCreationRateList;                   // 구름 생성 위치 비율(상,중,하 순서)
    [Tooltip("구름 생성 위치 마진(구석으로부터 떨어질 거리, 상하단만)")]
    public float CloudCreationMargin = 0.2f;                // 구름 생성 위치 마진(상,하단 마진)
    [Tooltip("구름 생성 타입 비율(큰것, 중간것, 작은것 순서)")]
    public float[] CloudCreationTypeRateList;                   // 구름 생성 타입 비율(큰것, 중간겟, 작은것 순서)
    [Tooltip("구름 타입별 투명도율(큰것, 중간것, 작은것 순서)")]
    [Range(0f,1f)]
    public float[] CloudOpacityList;                        // 구름 타입별 투명도율(큰것, 중간것, 작은것 순서)

    [Header("[PLAYER INFO]")]
    [Tooltip("추진력 기본 속도")]
    public Vector2 MomentumSpeed = new Vector2(0, 30);      // 추진력 속도
    [Tooltip("열기구 추진력 속도 상한선 제한")]
    public Vector2 MomentumSpeedMaxValue = new Vector2(0,10);// 추진력 속도 제한
    [Tooltip("열기구가 떨어지는 최대 속도 제한")]
    public Vector2 FallingSpeedMaxValue = new Vector2(0,-0.3f);// 하강 속도 제한
    [Tooltip("연료 없을시 추진력 감소된 비율")]
    public float MomentumRateWhenNotFuel = 0.1f;            // 추진력 속도비율(연료가 없을때 낮게 보정되는 비율)

    [Header("[OBSTACLE INFO]")]
    [Tooltip("이동된 장애물 갯수")]
    int mMovedObstacleCount;                                // 이동된 장애물 갯수
    /// <summary>
    /// Same encoded storage as the fuel count; assign through the property only.
    /// </summary>
    public int MovedObstacleCount {
        get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mMovedObstacleCount); }
        set { mMovedObstacleCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
    }
    [Tooltip("장애물 통과 갯수")]
    int mPassedObstacleCount;                               // 장애물 통과 갯수
    /// <summary>
    /// Same encoded storage; this value is what is sent as the score.
    /// </summary>
    public int PassedObstacleCount {
        get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(mPassedObstacleCount); }
        set { mPassedObstacleCount = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
    }
    [Tooltip("구간별 안전지대 수치목록(999는 이상)")]
    public SafeAreaInfo[] SafeAreaInfoList;                 // 구간별 안전지대 수치목록(999 이상일때까지)
    [Tooltip("Top 장애물 Up/Down 비율(Up, Down순서)")]
    public float[] TopObstacleCreationPosRate;              // Up/Down 비율(Up, Down순서)
    [Tooltip("Bottom 장애물 Up/Down 비율(Up, Down순서)")]
    public float[] BottomObstacleCreationPosRate;           // Up/Down 비율(Up, Down순서)
    Player mPlayer;
    Fuel mFuel;
    Cloud mCloud;
    GameObject mExplosion;
    Hill mHill;
    float mFuelCreationInitMargin;                          // 설정된 연료 생성 위치 마진(게임마다 복원)

    GameState mGameState;
    public GameState gameState { get { return mGameState; } }

    // Awake
    void Awake() {
        // Looks objects up by scene name, so renaming these objects in the scene leaves the
        // references null; later code checks for null and skips them.
        mPlayer = GameObject.Find("Player").GetComponent<Player>();
        mFuel = GameObject.Find("pfFuel").GetComponent<Fuel>();
        mCloud = GameObject.Find("pfCloud").GetComponent<Cloud>();
        mHill = GameObject.Find("StartHill").GetComponent<Hill>();
        mFuelCreationInitMargin = FuelCreationMargin;

        // Add Event
        DRADAFEN_TitleUI.StartButtonDeleage += GameStart;
        DRADAFEN_GameResultUI.RestartButtonDelegate += GameStart;
        DRADAFEN_IngamePopupUI.YesButtonDelegate += GameContinue;
        DRADAFEN_IngamePopupUI.NoButtonDelegate += GameOver;

        if (OffsetObject != null) {
            // Screen pixels per world unit for an orthographic camera: half the screen height in
            // pixels over the half-height in units. With a 1080 px tall screen and size 5, unit is
            // 108 px per unit.
            float unit = Screen.height * 0.5f / Camera.main.orthographicSize;
            // Shifts the offset object to the left screen edge, so its world x marks where
            // scrolling objects count as off screen; a 1920 px wide screen at 108 px per unit
            // gives about -8.9.
            OffsetObject.localPosition = new Vector3(-(Screen.width * 0.5f / unit), 0, 0);
            Debug.Log("OffsetObject:" + OffsetObject.transform.localPosition + ", unit: " + unit + ", Screen.width:" + Screen.width  + ", Screen.height:" + Screen.height);
        }
    }

    // Game State
    public void ProcessGameState(GameState state) {
        mGameState = state;
        switch (state) {
            case GameState.GameState_GameReady: {
                break;
            }
            case GameState.GameState_GamePlaying: {
                break;
            }
            case GameState.GameState_GameEnding: {
                // The one second delay lets the explosion and camera shake play before the game
                // over flow starts.
                Invoke("GameOver", 1.0f);
                break;
            }
            case GameState.GameState_GameEnd: {
                break;
            }
        }
    }

    // 게임 정보 초기화
    private void GameInit() {
        TurningAreaCount = 0;
        StageIndex = 0;
        MovedObstacleCount = 0;
        PassedObstacleCount = 0;
        GuideFuelCount = GuideFuelInitCount;
        CreatingCloudInterval = CreatingCloudInitInterval;
        FuelCreationMargin = mFuelCreationInitMargin;

        CSingletonMonobehaviour<UIManager>.Instance.InitUI();
        InitFuel();
        CSingletonMonobehaviour<BackgroundManager>.Instance.InitBackgroundManager();
        CSingletonMonobehaviour<ObstacleManager>.Instance.InitObstacleManager();

        // 횟수 정보 받기
        GameoverCount = CSingleton<DRADAFEN_Prefs>.Instance.GetInt("GameoverCount", 0);

        if (mHill != null) {
            mHill.InitHill();
        }
    }

    // 게임 시작
    private void GameStart() {
        // Reset comes first, because the hill reads the stored game over count during the reset.
        GameInit();

        if (mFuel != null) {
            mFuel.Initialize();
        }
        if (mPlayer != null) {
            mPlayer.InitPlayer(false);
            // Only a fresh start runs the intro; a continue passes true to the player setup and
            // skips it.
            mPlayer.IsIntro = true;     // 인트로 실행
        }
        if (mCloud != null) {
            mCloud.Initialize();
        }

        // start game ready
        ProcessGameState(GameState.GameState_GameReady);
    }

    // 게임 종료
    public void GameEnd() {
        if (MyCameraEffect != null) {
            MyCameraEffect.begin_shake();
        }
        // 풍선 파괴
        if (ExpolosionPrefab != null) {
            // Uses the player's position without a null check, so the player must exist whenever
            // the explosion prefab is set.
            GameObject newExpolosion = Instantiate(ExpolosionPrefab, mPlayer.transform.position, Quaternion.identity) as GameObject;
            if (newExpolosion != null) {
                newExpolosion.transform.parent = mPlayer.transform.parent;
            }
            CSingletonMonobehaviour<DRADAFEN_SoundManager>.Instance.PlaySE("FX_GameOver_Explode");
        }
        if (mPlayer != null) {
            mPlayer.ExplosionPlayer();
        }
        ProcessGameState(GameState.GameState_GameEnding);

    }

    // 게임 오버
    public void GameOver() {
        // A first call moves the framework into its game over state; a repeated call while already
        // in that state goes to the framework's own game over routine.
        if (CSingletonMonobehaviour<Dev1Framework>.Instance.gameState != DRADAFEN_GameState.DRADAFEN_GameState_GAME_OVER) {
            CSingletonMonobehaviour<Dev1Framework>.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_OVER);

            // 게임 오버 횟수 카운팅 (a crash only: No on the popup ends the same round)
            if (CSingletonMonobehaviour<Dev1Framework>.Instance.GameContinueAvailableCount == 0) {
                CountingGameOver();
            }
        } else {
            CSingletonMonobehaviour<Dev1Framework>.Instance.GameOver();
        }
    }

    // 게임 오버 횟수 카운팅
    private void CountingGameOver() {
        GameoverCount++;
        CSingleton<DRADAFEN_Prefs>.Instance.SetInt("GameoverCount", GameoverCount);
    }

    // 게임 컨티뉴
    private void GameContinue() {
        if (mFuel != null) {
            mFuel.Initialize();
        }
        if (mPlayer != null) {
            mPlayer.InitPlayer(true);
        }
        if (mCloud != null) {
            mCloud.Initialize();
        }
        // The tank is refilled to full on continue, just as on a new game.
        InitFuel();

        CSingletonMonobehaviour<DRADAFEN_SoundManager>.Instance.PlayBGM("BGM_Ingame");
        ProcessGameState(GameState.GameState_GameReady);
        CSingletonMonobehaviour<UIManager>.Instance.ShowPressAnyKey(true);
    }




    // 연료 생성
    public void CreateFuel(Vector3 pos, Vector2 areaSize) {
        if (mFuel != null) {
            mFuel.RepositionFuel(pos, areaSize);
        }
    }

    // 연료 초기화
    private void InitFuel() {
        // 데이터 초기화
        RemainedFuelCount = 0;
        // Refilling from zero through IncreaseFuel keeps the cap and the gauge refresh in one
        // place.
        IncreaseFuel(FuelMaxCount);

        // UI 갱신
        CSingletonMonobehaviour<UIManager>.Instance.FuelGaugeObject.InitFuel();  
    }

    // 연료 추가
    public void IncreaseFuel(int addCount) {
        RemainedFuelCount += addCount;
        // Capped at the maximum: with 25 left, max 30 and a pickup of 10, the count becomes 30,
        // not 35.
        if (RemainedFuelCount > FuelMaxCount) {
            RemainedFuelCount = FuelMaxCount;
        }

        // UI 갱신
        CSingletonMonobehaviour<UIManager>.Instance.FuelGaugeObject.UpdateFuelGauge(true);        
    }

    // 연료 감소
    public void DecreaseFuel(int decCount) {
        RemainedFuelCount -= decCount;
        // Never goes below zero, so the gauge never shows a negative level.
        if (RemainedFuelCount < 0) {
            RemainedFuelCount = 0;
        }

        // UI 갱신
        CSingletonMonobehaviour<UIManager>.Instance.FuelGaugeObject.UpdateFuelGauge(false);
    }


    // 통과한 장애물 관련
    public void PassedObstacle(int count) {
        PassedObstacleCount += count;
        CSingletonMonobehaviour<Dev1Framework>.Instance.SetScore(PassedObstacleCount, "m");
    }

    // 이동한 장애물 관련
    public void MovedObstacle(int count) {
        MovedObstacleCount += count;
        CSingletonMonobehaviour<UIManager>.Instance.UpdateObstacleCnt(); 
    }

    // 연료 생성 체크
    public bool IsCreateFuel() {
        // Fires on every multiple of the interval: with interval 12, at 12, 24, 36 and so on, and
        // only inside a section that allows fuel.
        if (MovedObstacleCount > 0 && MovedObstacleCount % CreatingFuelInterval == 0) {
            SafeAreaInfo info = GetSafeArea(MovedObstacleCount);
            if (info.Value != -1 && info.IsCreateFuel == true) {
                return true;
            }
        } 
        return false;
    }

    // 구름 생성
    public void CreateCloud(Vector3 pos, Vector2 areaSize) {
        if (mCloud != null) {
            mCloud.RepositionCloud(pos, areaSize);
        }
    }

    // 구름 생성 체크
    public bool IsCreateCloud() {
        // The interval shrinks each turn, so the same count can hit on one turn and miss on the
        // next.
        if (MovedObstacleCount > 0 && MovedObstacleCount % CreatingCloudInterval == 0) {
            SafeAreaInfo info = GetSafeArea(MovedObstacleCount);
            if (info.Value != -1 && info.IsCreateCloud == true) {
                return true;
            }
        }
        return false;
    }
    
    // 안전지대 체크용 - 현재 구간에 안전지대 정보 얻기
    SafeAreaInfo GetSafeArea(int movedObstacleCount) {
        SafeAreaInfo info = new SafeAreaInfo();
        info.Value = -1;
        // Ranges are checked in array order, so on overlap the earlier entry wins.
        for (int i = 0, max = SafeAreaInfoList.Length; i < max; i++) {
            if (SafeAreaInfoList[i].Min <= movedObstacleCount && SafeAreaInfoList[i].Max >= movedObstacleCount) {
                return SafeAreaInfoList[i];
            }
        }
        return info;
    }

    // 안전지대 체크용
    public bool IsValidSafeArea(int safeArea) {
        SafeAreaInfo info = GetSafeArea(MovedObstacleCount);
        // A gap must be at least this section's Value to be valid.
        if (info.Value != -1 && info.Value <= safeArea) {
            return true;
        }
        return false;
    }

    // 완료된 구간 체크
    public bool CheckTurningArea() {
        // Uses the last entry's Max as the end of a turn, so the list must be ordered with the
        // widest Max last.
        if (MovedObstacleCount > 0 && MovedObstacleCount > SafeAreaInfoList[SafeAreaInfoList.Length - 1].Max) {
            // 새로운 스테이지 시작(처음으로)
            StageIndex++;
            if (StageIndex >= StageMax) {
                StageIndex = 0;
            }

            TurningCount++;
            // Restarts at 1, not 0, so the next turn does not hit the "greater than zero" checks
            // at zero.
            MovedObstacleCount = 1;
            // Each turn spawns clouds one step more often, down to the minimum; 20 becomes 19 and
            // so on, until 15.
            CreatingCloudInterval--;
            if (CreatingCloudInterval < CreatingCloudMinInterval) {
                CreatingCloudInterval = CreatingCloudMinInterval;
            }
            // Fuel margin drops by 0.1 per turn but is clamped at the minimum.
            FuelCreationMargin -= 0.1f;
            if (FuelCreationMargin < FuelCreationMinMargin) {
                FuelCreationMargin = FuelCreationMinMargin;
            }
            return true;
        }
        return false;
    }

    // 갓모드 토글
    public void ToggleGodMode() {
        // Reads the toggle that fired the current NGUI event, so this is meant to be called only
        // from an NGUI toggle callback.
        GameManager.Instance.IsGodMode = UIToggle.current.value;
    }
    // 무한 연료 토글
    public void ToggleInfiniteMode() {
        GameManager.Instance.IsInifiniteFuelMode = UIToggle.current.value;
    }    
   
}
