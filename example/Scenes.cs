/*
 * Lays out both scenes in code for Host, which registers Framework and GameLevel as the builders
 * for scenes 0 and 1. Small helpers make named child objects, blank sprites sized in world units,
 * and UI widgets with colliders and callbacks. Framework wires the persistent screens, managers
 * and splash, and it leaves every screen but the splash inactive. GameLevel wires the camera, the
 * game manager's tuning tables, the in-game interface, the player and the templates that the
 * level's managers use. Object names matter here, since Host finds screens, buttons and pages by
 * them.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's two scenes, built in code as the engine's editor would lay them out: scene 0 holds
/// the framework, its screens and the splash; scene 1 the game level. Art is blank and sized.
/// </summary>
public static class Scenes
{
	#region Helpers
	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent. Deactivation
	/// comes last, after the transform is in place.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static Sprite Blank(string name, float width, float height)
	{
		// Sprites use 100 pixels per unit with a centred pivot, so Blank("x", 1.2f, 5) gives a 120
		// × 500 texture that spans 1.2 × 5 units around the object's position.
		Sprite sprite = Sprite.Create(new Texture2D((int)(width * 100), (int)(height * 100)), new Rect(0, 0, width * 100, height * 100), new Vector2(0.5f, 0.5f), 100);
		sprite.name = name;
		return sprite;
	}

	static Sprite[] Blanks(string name, int count, Func<int, Vector2> size)
	{
		Sprite[] sprites = new Sprite[count];
		// Names are numbered from 1: Blanks("top_", 5, i => new Vector2(1.2f, i + 1)) yields top_1
		// at 1.2 × 1 through top_5 at 1.2 × 5.
		for (int i = 0; i < count; i++) sprites[i] = Blank(name + (i + 1), size(i).x, size(i).y);
		return sprites;
	}

	static SpriteRenderer Renderer(GameObject go, Sprite sprite)
	{
		// The sprite may be null; Host's listing skips renderers that have no sprite.
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		renderer.sprite = sprite;
		return renderer;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		// Each label sits on its own child object that carries the label's name, which is what
		// Host prints.
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UIButton Button(string name, GameObject parent, Action onClick, bool active = true)
	{
		GameObject go = Make(name, parent, active: active);
		// The sprite name copies the object name. The BoxCollider is what Host's click command
		// checks for an enabled state.
		go.AddComponent<UISprite>().spriteName = name;
		go.AddComponent<BoxCollider>();
		UIButton button = go.AddComponent<UIButton>();
		button.onClick = onClick;
		return button;
	}

	static UIToggle Toggle(string name, GameObject parent, Action onChange)
	{
		GameObject go = Make(name, parent);
		// Toggles get a collider too, so click checks treat them like buttons.
		go.AddComponent<BoxCollider>();
		UIToggle toggle = go.AddComponent<UIToggle>();
		toggle.onChange = onChange;
		return toggle;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, string tag = null)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		// The size is in world units, and the tag is applied to the whole object only when one is
		// given.
		box.size = new Vector2(width, height);
		if (tag != null) go.tag = tag;
		return box;
	}

	static Animator Clip(GameObject go, float length, string endEvent, string state = null, string boolName = null)
	{
		Animator animator = go.AddComponent<Animator>();
		// PlayOnEnable is set only when no bool parameter is named, so bool-driven clips such as
		// the splash wait for that parameter.
		animator.clips.Add(new AnimatorClip { State = state, Bool = boolName, PlayOnEnable = boolName == null, Length = length, EndEvent = endEvent });
		return animator;
	}

	/// <summary>
	/// Mono at 44100 Hz, so the sample count is seconds × 44100; the 0.2 s button sound has 8820
	/// samples.
	/// </summary>
	static AudioClip Sound(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

	/// <summary>Sets a field that only the inspector sets.</summary>
	static void Inspector(object target, string field, object value)
	{
		// The search covers public and non-public instance fields. A misspelt name makes GetField
		// return null, and the call then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}
	#endregion

	#region Scene 0
	/// <summary>The framework, its screens and managers, kept through the load, and the splash.</summary>
	public static void Framework(bool debug)
	{
		// The framework component is made first, and the screens and managers below are built
		// around it.
		Dev1Framework framework = Make("Dev1Framework").AddComponent<Dev1Framework>();
		framework.gameState = DRADAFEN_GameState.DRADAFEN_GameState_INIT;
		framework.GamePackageName = "com.example.balloon";
		framework.UnityAdsAndroidID = "1000001";
		framework.UnityAdsIOSID = "1000002";
		framework.UnityAdsTestMode = true;
		// One debug flag drives six display switches at once.
		framework.IsDebugMode = framework.IsShowFrameRate = framework.IsShowLogMessage = debug;
		framework.IsShowScreenLogMessage = framework.IsShowFunctionsButtonBox = framework.IsShowBannerArea = debug;

		GameObject root = Make("UI Root");
		DRADAFEN_UIManager ui = root.AddComponent<DRADAFEN_UIManager>();
		ui.Background = Make("Background", root);
		ui.Background.AddComponent<UISprite>();
		// LoginUI starts inactive, like every screen here except the splash.
		ui.LoginUIObject = Make("LoginUI", root, active: false);
		ui.LoginUIObject.AddComponent<DRADAFEN_LoginUI>().LoadingLabel = Label("LoadingLabel", ui.LoginUIObject);

		GameObject titleObject = Make("TitleUI", root, active: false);
		DRADAFEN_TitleUI title = ui.TitleUI = titleObject.AddComponent<DRADAFEN_TitleUI>();
		title.TitleLabel = Label("TitleLabel", titleObject, "Balloon");
		title.TitleLabel.gameObject.AddComponent<CandyCrushStyleEffect>();
		title.HighScoreLabel = Label("HighScoreLabel", titleObject);
		title.SoundToggle = Toggle("SoundToggle", titleObject, title.ClickedSoundToggleButton);
		title.RecordToggle = Toggle("RecordToggle", titleObject, title.ClickedRecordToggleButton);
		// The record toggle also carries a UIButton on the same object, kept in its own field.
		title.RecordToggleButton = title.RecordToggle.gameObject.AddComponent<UIButton>();
		Button("StartButton", titleObject, title.ClickedStartButton);
		Button("LeaderboardButton", titleObject, title.ClickedLeaderboardButton);
		Button("AchievementButton", titleObject, title.ClickedAchivementButton);
		Button("MoreGamesButton", titleObject, title.ClickedMoreGamesButton);
		Button("GameGuideButton", titleObject, title.ClickedGameGuideButton);
		// The touch blocker's collider is created enabled.
		title.TouchDisableCollider = Make("TouchBlocker", titleObject).AddComponent<BoxCollider>();

		// The guide is a child of TitleUI, so it can be active only while the title is.
		title.GameGuideObject = Make("GameGuide", titleObject, active: false);
		DRADAFEN_GameGuide guide = title.GameGuideObject.AddComponent<DRADAFEN_GameGuide>();
		guide.GameGuidePageGrid = Make("GuideGrid", title.GameGuideObject).AddComponent<UIGrid>();
		guide.GameGuidePageGrid.gameObject.AddComponent<UICenterOnChild>();
		// Pages sit 10 units apart at x 0, 10 and 20, named by index for Host's page command.
		for (int i = 0; i < 3; i++) Make(i.ToString(), guide.GameGuidePageGrid.gameObject, x: i * 10).AddComponent<UISprite>().spriteName = "guide_" + i;
		guide.PageLeftArrowSprite = Make("PageLeftArrow", title.GameGuideObject).AddComponent<UISprite>();
		guide.PageRightArrowSprite = Make("PageRightArrow", title.GameGuideObject).AddComponent<UISprite>();
		guide.PageLabel = Label("PageLabel", title.GameGuideObject);
		Button("GuideBackButton", title.GameGuideObject, guide.ClickedGameGuideBackButton);

		GameObject ingameObject = Make("IngameUI", root, active: false);
		DRADAFEN_IngameUI ingame = ui.IngameUI = ingameObject.AddComponent<DRADAFEN_IngameUI>();
		ingame.GameScoreLabel = Label("GameScoreLabel", ingameObject);
		// Each in-game button's UISprite is what the screen keeps, not the UIButton.
		ingame.GameOverButtonSprite = Button("GameOverButton", ingameObject, ingame.ClickedGameOverButton).GetComponent<UISprite>();
		ingame.AddScoreButtonSprite = Button("AddScoreButton", ingameObject, ingame.ClickedAddScoreButton).GetComponent<UISprite>();
		ingame.AddObjectButtonSprite = Button("AddObjectButton", ingameObject, ingame.ClickedAddObjectButton).GetComponent<UISprite>();

		GameObject popupObject = Make("IngamePopupUI", root, active: false);
		DRADAFEN_IngamePopupUI popup = ui.IngamePopupUI = popupObject.AddComponent<DRADAFEN_IngamePopupUI>();
		// The continue prompt is only text; no field refers to it.
		Label("ContinueLabel", popupObject, "Continue? Watch a video");
		Button("YesButton", popupObject, popup.ClickedYesButton);
		Button("NoButton", popupObject, popup.ClickedNoButton);

		GameObject resultObject = Make("GameResultUI", root, active: false);
		DRADAFEN_GameResultUI result = ui.GameResultUI = resultObject.AddComponent<DRADAFEN_GameResultUI>();
		result.GameScoreLabel = Label("ResultScoreLabel", resultObject);
		result.HighScoreLabel = Label("ResultHighScoreLabel", resultObject);
		Button("HomeButton", resultObject, result.ClickedHomeButton);
		Button("RestartButton", resultObject, result.ClickedRestartButton);
		Button("ShareButton", resultObject, result.ClickedShareButton);
		Button("ResultLeaderboardButton", resultObject, result.ClickedLeaderboardButton);
		Button("WatchReplayButton", resultObject, result.ClickedWatchViewButton);
		Button("ResultMoreGamesButton", resultObject, result.ClickedMoreGamesButton);

		GameObject debugObject = Make("DebugUI", root, active: false);
		DRADAFEN_DebugUI debugUI = ui.DebugUI = debugObject.AddComponent<DRADAFEN_DebugUI>();
		debugUI.FrameRateLabel = Label("FrameRateLabel", debugObject);
		debugUI.LogMessageBoxSprite = Make("LogMessageBox", debugObject).AddComponent<UISprite>();
		debugUI.LogMessageLabel = Label("LogMessageLabel", debugObject);
		// The log label is limited to six lines.
		debugUI.LogMessageLabel.maxLineCount = 6;
		Button("FunctionsButton", debugObject, debugUI.ClickedFunctionsButton);
		// The functions box is placed 695 up inside the debug UI.
		debugUI.FunctionsButtonBox = Make("FunctionsButtonBox", debugObject, y: 695);
		debugUI.FunctionButtonGrid = Make("FunctionButtonGrid", debugUI.FunctionsButtonBox).AddComponent<UIGrid>();
		for (int i = 1; i <= 5; i++)
		{
			GameObject buttonObject = Make("FunctionButton" + i, debugUI.FunctionButtonGrid.gameObject);
			buttonObject.AddComponent<BoxCollider>();
			// Each of the five function buttons holds its own numbered label, FunctionLabel1 to
			// FunctionLabel5.
			buttonObject.AddComponent<FunctionButton>().FunctionLabel = Label("FunctionLabel" + i, buttonObject);
		}
		debugUI.BannerAreaSprite = Make("BannerArea", debugObject);
		debugUI.BannerAreaSprite.AddComponent<UISprite>();

		Make("AdmobManager").AddComponent<DRADAFEN_AdmobManager>();
		Make("EveryplayManager").AddComponent<DRADAFEN_EveryplayManager>();
		Make("LeaderboardManager").AddComponent<DRADAFEN_LeaderboardManager>();
		Make("AchievementManager").AddComponent<DRADAFEN_AchievementManager>();
		Make("PlatformManager").AddComponent<DRADAFEN_PlatformManager>();
		DRADAFEN_SoundManager sound = Make("SoundManager").AddComponent<DRADAFEN_SoundManager>();
		// The sound manager finds clips by name, so these names are the keys callers use. Each
		// length is what PlaySE returns, for example 0.2 for FX_UI_BUTTON while sound is on.
		sound.SEClipList.AddRange(new[] { Sound("FX_UI_BUTTON", 0.2f), Sound("FX_UI_NEWRECORD", 1f), Sound("FX_GameOver_Explode", 1f), Sound("FX_Ignition", 0.5f), Sound("FX_Obtain", 0.3f), Sound("FX_Alert", 0.5f), Sound("FX_Hit", 0.3f) });
		// The single music clip is 60 s long and loops through the manager's looping source.
		sound.BGMClipList.Add(Sound("BGM_Ingame", 60f));

		GameObject splashObject = Make("Splash");
		splashObject.AddComponent<UI2DSprite>();
		// With the bool "IsPlay" named, the 1.5 s clip does not play on enable.
		Clip(splashObject, 1.5f, "AnimationEnd", boolName: "IsPlay");
		// The splash animation component goes on the splash object, and the manager is given that
		// same component.
		Make("SplashManager").AddComponent<DRADAFEN_SplashManager>().SplashAnimation = splashObject.AddComponent<DRADAFEN_SplashAnmation>();
	}
	#endregion

	#region Scene 1
	/// <summary>The game level: camera, manager, interface, balloon, columns, pickups, hill and
	/// backgrounds. Screen 1280 x 720 with an orthographic size of 5 shows 17.8 x 10 units.</summary>
	public static void GameLevel()
	{
		GameObject cameraObject = Make("Main Camera");
		// The tag lets Camera.main find this camera, which Host's sprite listing needs.
		cameraObject.tag = "MainCamera";
		// An orthographic size of 5 shows 10 units from bottom to top, centred on the origin.
		cameraObject.AddComponent<Camera>().orthographicSize = 5;
		cameraObject.AddComponent<AudioListener>();
		CameraEffect cameraEffect = cameraObject.AddComponent<CameraEffect>();
		// Both effect fields are set by name through reflection, as no public member is used for
		// them.
		Inspector(cameraEffect, "shaking_object", cameraObject);
		Inspector(cameraEffect, "duration", 0.5f);

		GameObject explosion = Make("Explosion");
		explosion.AddComponent<PlayerExplosion>();
		Renderer(explosion, Blank("explosion", 2, 2));
		Clip(explosion, 0.6f, "AnimationEnd");

		GameObject deadPerson = Make("DeadPerson");
		deadPerson.AddComponent<DeadPerson>();
		// Zero gravity keeps the dead person from falling under physics gravity.
		deadPerson.AddComponent<Rigidbody2D>().gravityScale = 0;
		Renderer(deadPerson, Blank("dead_person", 0.4f, 0.4f));

		GameManager game = Make("GameManager").AddComponent<GameManager>();
		game.OffsetObject = Make("OffsetObject").transform;
		game.MyCameraEffect = cameraEffect;
		game.ExpolosionPrefab = Engine.MakePrefab(explosion);
		game.DeadPersonPrefab = Engine.MakePrefab(deadPerson);
		// Five ascending counts, starting at 0.
		game.GameoverEventCountList = new[] { 0, 3, 10, 30, 100 };
		game.FuelCreationRateList = new[] { 1f, 1f, 1f };
		game.FuelCreationMargin = 0.5f;
		game.FuelCreationMinMargin = 0.2f;
		game.FuelGaugeStepRateList = new[] { 1f, 0.5f, 0.2f };
		game.CloudCreationRateList = new[] { 1f, 1f, 1f };
		game.CloudCreationTypeRateList = new[] { 1f, 2f, 1f };
		game.CloudOpacityList = new[] { 0.9f, 0.7f, 0.5f };
		// Together the three safe areas cover 0 to 60 in whole steps. Only the third makes clouds
		// without fuel.
		game.SafeAreaInfoList = new[]
		{
			new SafeAreaInfo { idx = 0, Min = 0, Max = 20, IsCreateFuel = true, IsCreateCloud = true, Value = 6 },
			new SafeAreaInfo { idx = 1, Min = 21, Max = 40, IsCreateFuel = true, IsCreateCloud = true, Value = 5 },
			new SafeAreaInfo { idx = 2, Min = 41, Max = 60, IsCreateFuel = false, IsCreateCloud = true, Value = 4 },
		};
		game.TopObstacleCreationPosRate = new[] { 50f, 50f };
		game.BottomObstacleCreationPosRate = new[] { 50f, 50f };

		GameObject uiObject = Make("GameUI");
		UIManager ui = uiObject.AddComponent<UIManager>();
		ui.FuelCountLabel = Label("FuelCountLabel", uiObject);
		GameObject gaugeObject = Make("FuelGauge", uiObject);
		ui.FuelGaugeObject = gaugeObject.AddComponent<FuelGauge>();
		ui.FuelGaugeObject.FuelGaugeBar = gaugeObject.AddComponent<UISlider>();
		ui.FuelGaugeObject.FuelGaugeSprite = Make("FuelGaugeBar", gaugeObject).AddComponent<UISprite>();
		// FuelAlert, GameDebugUI and PressAnyKey start inactive. Their names are in Host's screen
		// list, so each appears there once activated.
		ui.FuelGaugeObject.FuelGuageAlertObject = Make("FuelAlert", gaugeObject, active: false);
		// Gauge colours are green, yellow and red, in that order.
		ui.FuelGaugeObject.FuelGaugeColors = new[] { new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0, 0) };
		ui.DebugUIObject = Make("GameDebugUI", uiObject, active: false);
		ui.VelocityLabel = Label("VelocityLabel", ui.DebugUIObject);
		ui.ObstacleCntLabel = Label("ObstacleCntLabel", ui.DebugUIObject);
		// The debug toggles call straight into the game manager.
		Toggle("GodModeToggle", ui.DebugUIObject, game.ToggleGodMode);
		Toggle("InfiniteFuelToggle", ui.DebugUIObject, game.ToggleInfiniteMode);
		ui.DisplayCrackObject = Make("DisplayCrack", uiObject, active: false);
		ui.PressAnyKeyObject = Make("PressAnyKey", uiObject, active: false);
		Label("PressAnyKeyLabel", ui.PressAnyKeyObject, "Tap to fly");

		GameObject booster = Make("Booster");
		Renderer(booster, Blank("booster", 0.3f, 0.3f));
		booster.AddComponent<Rigidbody>();
		booster.AddComponent<RemoveBooster>();
		Clip(booster, 0.4f, "OnAniFinished");
		PathologicalGames.SpawnPool spawnPool = Make("BoosterPool").AddComponent<PathologicalGames.SpawnPool>();
		spawnPool.poolName = "BoosterPool";
		// The booster object becomes a prefab and is the pool's only entry.
		spawnPool.prefabs.Add(Engine.MakePrefab(booster).transform);
		ObjectPoolManager pool = Make("ObjectPoolManager").AddComponent<ObjectPoolManager>();
		// The manager's pool name is the same string as the SpawnPool's, and its prefab name is
		// the booster object's name.
		pool.PoolName = "BoosterPool";
		pool.PoolPrefabName = "Booster";

		// The player starts at (-5.4, -1), the same point as both spawn markers below.
		GameObject playerObject = Make("Player", x: -5.4f, y: -1f);
		Rigidbody2D body = playerObject.AddComponent<Rigidbody2D>();
		// Gravity scale 3 with mass 0.5 sets the balloon's fall against whatever thrust is
		// applied.
		body.gravityScale = 3;
		body.mass = 0.5f;
		Box(playerObject, 1, 1, "Player");
		Player player = playerObject.AddComponent<Player>();
		// The balloon sits 0.2 above the player's centre and the basket 0.4 below it, inside the 1
		// × 1 box.
		player.TopSpriteRenderer = Renderer(Make("Balloon", playerObject, y: 0.2f), Blank("balloon", 1, 0.8f));
		player.BottomSpriteRenderer = Renderer(Make("Basket", playerObject, y: -0.4f), Blank("basket", 0.4f, 0.2f));
		player.BoostObject = Make("Boost", playerObject, y: -0.2f, active: false);
		Renderer(player.BoostObject, Blank("flame", 0.2f, 0.3f));
		// The booster spawn point sits below and behind the basket and starts inactive.
		player.BoosterSpawnPosition = Make("BoosterSpawnPosition", playerObject, x: -0.3f, y: -0.5f, active: false);
		GameObject aura = Make("ChargeAura", playerObject, active: false);
		Clip(aura, 0.5f, "AnimationEnd", state: "charge_");
		player.ChargeAuraScript = aura.AddComponent<ChargeAura>();
		// x = -20 lies outside the view's ±8.9 horizontal edges, so objects parked there are not
		// listed by Host.
		player.InitPos = Make("PlayerInitPos", x: -20).transform;
		player.StartSpawnPos = Make("PlayerStartSpawnPos", x: -5.4f, y: -1f).transform;
		player.SpawnPos = Make("PlayerContinueSpawnPos", x: -5.4f, y: -1f).transform;
		player.BoosterPrefab = booster;

		Box(Make("PlayerSpawnPos", x: -5.1f, y: 0), 1, 0.5f, "PlayerSpawnPos");
		// The walls are 1 unit tall, centred at ±5.6, so their inner edges at ±5.1 sit just past
		// the view's ±5 edge.
		Box(Make("TopWall", y: 5.6f), 40, 1, "Wall");
		Box(Make("BottomWall", y: -5.6f), 40, 1, "Wall");

		GameObject fuelObject = Make("pfFuel", x: -20, y: 3);
		Renderer(fuelObject, Blank("fuel", 0.6f, 0.6f));
		Box(fuelObject, 0.6f, 0.6f, "Fuel");
		Fuel fuel = fuelObject.AddComponent<Fuel>();
		// The fuel template and its init marker share the parked point (-20, 3).
		fuel.InitPosition = Make("FuelInitPos", x: -20, y: 3).transform;
		fuel.Speed = 2;

		GameObject cloudObject = Make("pfCloud", x: -20, y: -3);
		Cloud cloud = cloudObject.AddComponent<Cloud>();
		cloud.CloudSpriteList = new[] { Blank("cloud_big", 3, 1.5f), Blank("cloud_middle", 2, 1), Blank("cloud_small", 1, 0.6f) };
		// The cloud starts with the big sprite, the first of the three.
		Renderer(cloudObject, cloud.CloudSpriteList[0]);
		cloud.InitPosition = Make("CloudInitPos", x: -20, y: -3).transform;
		cloud.Speed = 1.5f;

		GameObject hillObject = Make("StartHill", y: -4.2f);
		// The hill is 1.6 tall, centred at y -4.2, so it spans -5 to -3.4, resting on the view's
		// bottom edge.
		Renderer(hillObject, Blank("hill", 6, 1.6f));
		Hill hill = hillObject.AddComponent<Hill>();
		hill.Speed = 2;
		hill.TombSmallSprite = Blank("tomb_small", 0.3f, 0.4f);
		hill.TombBigSprite = Blank("tomb_big", 0.6f, 0.8f);
		hill.TombSpriteList = new SpriteRenderer[3];
		// Three tombs sit at x -1, 0 and 1 on the hill, with no sprite yet.
		for (int i = 0; i < 3; i++) hill.TombSpriteList[i] = Renderer(Make("Tomb" + (i + 1), hillObject, x: i - 1, y: 0.8f), null);

		GameObject column = Make("Obstacle");
		Renderer(column, Blank("column_space", 3, 0.1f));
		// The Top and Bottom children sit 5 above and 5 below the column's centre, each with a 1 ×
		// 1 box and an empty renderer.
		Box(Make("Top", column, y: 5), 1, 1, "TopObstacle");
		Renderer(column.transform.Find("Top").gameObject, null);
		Box(Make("Bottom", column, y: -5), 1, 1, "BottomObstacle");
		Renderer(column.transform.Find("Bottom").gameObject, null);
		// The score area is 1.2 wide, matching the width of the top_ and bottom_ sprites.
		Box(Make("Area", column), 1.2f, 1).gameObject.AddComponent<ScoreArea>();
		column.AddComponent<Obstacle>();
		ObstacleManager obstacles = Make("ObstacleManager").AddComponent<ObstacleManager>();
		obstacles.ObstaclePrefab = Engine.MakePrefab(column);
		// Five heights each for top and bottom pieces, from 1 to 5 units.
		obstacles.ObstacleTopSpriteList = Blanks("top_", 5, i => new Vector2(1.2f, i + 1));
		obstacles.ObstacleBottomSpriteList = Blanks("bottom_", 5, i => new Vector2(1.2f, i + 1));
		// Nine score area values, running from 0 to 8.
		obstacles.ScoreAreaValues = new[] { 0f, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f };
		obstacles.Speed = 2;

		// The manager sits at x -8.9, the view's left edge for a 17.8-unit width.
		GameObject backgroundObject = Make("BackgroundManager", x: -8.9f);
		BackgroundManager backgrounds = backgroundObject.AddComponent<BackgroundManager>();
		backgrounds.BackgroundGroup = Make("Backgrounds", backgroundObject).transform;
		for (int i = 0; i < 5; i++)
		{
			// The panels are 8 wide and 8 apart, so the five abut. Their world centres fall at
			// -8.9, -0.9, 7.1, 15.1 and 23.1.
			GameObject panel = Make("Background" + (i + 1), backgrounds.BackgroundGroup.gameObject, x: i * 8);
			Renderer(panel, Blank("background", 8, 10));
			panel.AddComponent<BackgroundRepeater>();
		}
		backgrounds.BackgroundObjectGroup = Make("BackgroundObjects", backgroundObject).transform;
		for (int i = 0; i < 2; i++)
		{
			// The two decorations sit at y 2 and y -2.
			GameObject decoration = Make("BackgroundObject" + (i + 1), backgrounds.BackgroundObjectGroup.gameObject, y: 2 - 4 * i);
			Renderer(decoration, Blank("decoration", 2, 2));
			decoration.AddComponent<BackgroundObjectRepeater>();
		}
		// Three stage sets follow, each with five 8 × 10 backgrounds and three 2 × 2 objects.
		backgrounds.BackgroundSpriteList1 = Blanks("stage1_bg", 5, i => new Vector2(8, 10));
		backgrounds.BackgroundSpriteList2 = Blanks("stage2_bg", 5, i => new Vector2(8, 10));
		backgrounds.BackgroundSpriteList3 = Blanks("stage3_bg", 5, i => new Vector2(8, 10));
		backgrounds.BackgroundObjectSpriteList1 = Blanks("stage1_object", 3, i => new Vector2(2, 2));
		backgrounds.BackgroundObjectSpriteList2 = Blanks("stage2_object", 3, i => new Vector2(2, 2));
		backgrounds.BackgroundObjectSpriteList3 = Blanks("stage3_object", 3, i => new Vector2(2, 2));
		backgrounds.BackgroundSpeed = 1;
		backgrounds.BackgroundObjectSpeed = 1.5f;
	}
	#endregion
}
