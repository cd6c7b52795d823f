/*
 * Drives the results screen, the title screen, achievements, ads, the debug panel and smaller
 * effects through the host. It checks the screen text, the game service's stored scores and
 * progress, prefs, and log output. World.Log captures everything logged during the given action,
 * so buttons whose only visible effect is a log line can still be checked. The Results helper
 * reuses the popup start to reach the results screen with a chosen score.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Results, title, achievements, ads, debug and the smaller parts, driven through the host.</summary>
public class ScreenPlayTests
{
	static GameManager Game { get { return GameManager.Instance; } }
	static Transform Player { get { return GameObject.Find("Player").transform; } }
	static UM_GameServiceManager Service { get { return SA_Singleton<UM_GameServiceManager>.Instance; } }

	/// <summary>
	/// Starts at the continue popup, passes the given number of columns, then declines with No so
	/// the round ends on the results screen with that score.
	/// </summary>
	static Host Results(int score)
	{
		Host host = World.AtPopup();
		Game.PassedObstacle(score);
		host.Run("click NoButton");
		return host;
	}

	[Fact]
	public void ResultsSaveTheRecordAndTheirButtonsAct()
	{
		Host host = Results(12);
		string screen = host.Screen();
		// The "\n" after the number keeps 12 from matching a longer score.
		Assert.Contains("ResultScoreLabel: 12\n", screen);
		Assert.Contains("ResultHighScoreLabel: 12\n", screen);
		Assert.Equal(12, DRADAFEN_Prefs.Instance.GetInt(DRADAFEN_Global.HIGHSCORE));
		Assert.Equal(12, Service.GetCurrentPlayerScore("leaderboard_high_score"));
		// The game over count is 1 after this first finished round.
		Assert.Equal(1, DRADAFEN_Prefs.Instance.GetInt("GameoverCount"));

		// Recording is switched on so the replay button has something to play.
		DRADAFEN_Prefs.Instance.SetInt(DRADAFEN_Global.RECORD_ENABLE, 1);
		string log = World.Log(() =>
		{
			foreach (string button in new[] { "ShareButton", "ResultLeaderboardButton", "WatchReplayButton", "ResultMoreGamesButton" })
			{
				host.Run("click " + button);
				// The 0.3-second wait after each click lets that button's effect reach the log
				// before the next click.
				host.Run("wait 0.3");
			}
		});
		// The share call carries the title, the score line, and media that appears only as a
		// character count.
		Assert.Matches("DRADAFEN_AndroidNative.StartShareIntentMedia\\(\"Game Result\", \"My score: 12m\", <\\d+ chars>\\)", log);
		Assert.Contains("Leaderboard leaderboard_high_score: 12", log);
		Assert.Contains("Playing the last recording", log);
		Assert.Contains("GoToPlayStoreHome()", log);

		// Restart begins a new round at 0m with 30 fuel; waiting for NoButton reaches the popup
		// again, and No then Home returns to the title showing the saved 12.
		host.Run("click RestartButton");
		Assert.Contains("GameScoreLabel: 0m", host.Screen());
		Assert.Equal("30", World.Text("FuelCountLabel"));
		Assert.True(World.Until(() => GameObject.Find("NoButton") != null));
		host.Run("click NoButton");
		host.Run("click HomeButton");
		Assert.Contains("screens: TitleUI", host.Screen());
		Assert.Contains("HighScoreLabel: 12\n", host.Screen());
	}

	[Fact]
	public void TitleButtonsTogglesAndGameGuide()
	{
		Host host = World.Start();
		host.Run("wait 8");
		string log = World.Log(() =>
		{
			foreach (string button in new[] { "LeaderboardButton", "AchievementButton", "MoreGamesButton" })
			{
				host.Run("click " + button);
				host.Run("wait 0.3");
			}
		});
		Assert.Contains("[GameService] Leaderboard", log);
		Assert.Contains("[GameService] Achievements", log);
		Assert.Contains("GoToPlayStoreHome()", log);

		// The second audio source is the music; the sound toggle stops it, and turning sound back
		// on starts BGM_Ingame again.
		AudioSource music = DRADAFEN_SoundManager.Instance.gameObject.GetComponents<AudioSource>()[1];
		host.Run("click SoundToggle");
		Assert.False(music.isPlaying);
		host.Run("click SoundToggle");
		Assert.True(music.isPlaying);
		Assert.Equal("BGM_Ingame", music.clip.name);

		// With the recorder not ready, UpdateUI makes the record toggle refuse clicks and show as
		// pressed.
		DRADAFEN_EveryplayManager.Instance.IsReadyRecording = false;
		DRADAFEN_UIManager.Instance.TitleUI.UpdateUI();
		Assert.Equal("RecordToggle takes no clicks now", host.Run("click RecordToggle"));
		Assert.Equal(UIButtonColor.State.Pressed, World.Find<UIButton>("RecordToggle").state);

		host.Run("click GameGuideButton");
		host.Run("wait 0.3");
		// The guide opens on page 1 of 3 and closes both with its back button and with the escape
		// key.
		Assert.Contains("PageLabel: 1 / 3", host.Screen());
		host.Run("click GuideBackButton");
		host.Run("wait 0.3");
		Assert.DoesNotContain("GameGuide", host.Screen());
		host.Run("click GameGuideButton");
		host.Run("wait 0.3");
		host.Run("key escape");
		host.Run("wait 0.3");
		Assert.DoesNotContain("GameGuide", host.Screen());
	}

	[Fact]
	public void AchievementsAreReportedForScoreObjectsAndPlays()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		// A fuel pickup created at the player's position is collected on the next step, adding 10
		// progress to the object achievement.
		Game.CreateFuel(Player.position, new Vector2(1.2f, 0.6f));
		host.Run("wait 0.02");
		Assert.Equal(10f, Service.GetAchievementProgress("achievement_never_falliing"), 3);

		// Passing 210 at once reports 100 for egyptian and nothing for chinese.
		Game.PassedObstacle(210);
		Assert.Equal(100f, Service.GetAchievementProgress("achievement_egyptian"), 3);
		Assert.Equal(0f, Service.GetAchievementProgress("achievement_chinese"));

		Game.IsGodMode = false;
		// Without god mode and with no continues left, the crash goes straight to results, and the
		// finished play adds 10 to the play-count achievement.
		Dev1Framework.Instance.GameContinueAvailableCount = 0;
		Assert.True(World.Until(() => GameObject.Find("GameResultUI") != null));
		Assert.Equal(10f, Service.GetAchievementProgress("achievement_beginer"), 3);
	}

	[Fact]
	public void BannerRefreshesOnceLoadedAndPromotionMovesOnToTheTitle()
	{
		Host host = World.Start();
		host.Run("wait 0.1");
		GoogleMobileAdBanner banner = (GoogleMobileAdBanner)typeof(DRADAFEN_AdmobManager).GetField("banner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(DRADAFEN_AdmobManager.Instance);
		// After 0.1 seconds the banner is loaded and has been refreshed once; FocusIn shows it and
		// FocusOut hides it.
		Assert.True(banner.IsLoaded);
		Assert.Equal(1, banner.RefreshCount);
		DRADAFEN_AdmobManager.Instance.FocusIn();
		Assert.True(banner.IsVisible);
		DRADAFEN_AdmobManager.Instance.FocusOut();
		Assert.False(banner.IsVisible);

		host = Results(1);
		// Promotion leaves the results up for the current step, and the title appears one step
		// later.
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_PROMOTION);
		Assert.Contains("screens: GameResultUI", host.Screen());
		host.Run("wait 0.02");
		Assert.Contains("screens: TitleUI", host.Screen());
	}

	[Fact]
	public void DebugPanelShowsRateLogAndButtonsThatAct()
	{
		Host host = World.Playing(debug: true);
		string screen = host.Screen();
		// The debug panel shows 50 fps and log lines numbered with four digits.
		Assert.Contains("FrameRateLabel: 50 fps", screen);
		Assert.Matches("LogMessageLabel: \\[\\d{4}\\] ", screen);
		Assert.Contains("FunctionLabel1: 1\n", screen);

		bool called = false;
		// Function button 1 runs slot 0 of the delegate array.
		DRADAFEN_DebugUI.FunctionButtonDelegates[0] = () => called = true;
		host.Run("click FunctionButton1");
		Assert.True(called);
		host.Run("click FunctionsButton");
		host.Run("wait 0.5");
		// Half a second lets the box slide to y 590.
		Assert.Equal(590f, GameObject.Find("FunctionsButtonBox").transform.localPosition.y, 1);

		host.Run("click AddScoreButton");
		// The debug AddScore adds one point, GodModeToggle sets IsGodMode, and GameOverButton
		// brings up the continue popup.
		Assert.Contains("GameScoreLabel: 1점", host.Screen());
		host.Run("click AddObjectButton");
		Assert.Equal(1, Dev1Framework.Instance.GameObjectCount);
		host.Run("click GodModeToggle");
		Assert.True(Game.IsGodMode);
		host.Run("click GameOverButton");
		Assert.Contains("IngamePopupUI", host.Screen());
	}

	[Fact]
	public void SmallerPartsLoadingRecordingDeadPersonClipEndsAndWobble()
	{
		Host host = World.Start();
		Assert.True(World.Until(() => GameObject.Find("LoadingLabel") != null));
		host.Run("wait 0.02");
		// The loading label gains a dot every half second, and the title label's scale changes
		// within 0.1 seconds.
		Assert.Equal("Loading", World.Text("LoadingLabel"));
		host.Run("wait 0.5");
		Assert.Equal("Loading.", World.Text("LoadingLabel"));
		Vector3 wobble = GameObject.Find("TitleLabel").transform.localScale;
		host.Run("wait 0.1");
		Assert.NotEqual(wobble.x, GameObject.Find("TitleLabel").transform.localScale.x);

		host = World.Playing();
		Game.IsGodMode = true;
		DRADAFEN_Prefs.Instance.SetInt(DRADAFEN_Global.RECORD_ENABLE, 1);
		DRADAFEN_EveryplayManager recorder = DRADAFEN_EveryplayManager.Instance;
		string log = World.Log(() =>
		{
			recorder.EveryplayRecordStart();
			recorder.EveryplayRecordPause();
			recorder.EveryplayRecordResume();
			recorder.EveryplayRecordStop(true);
			Everyplay.StopRecording();
		});
		// Each recorder call writes one line, in order; "\r" is stripped so line endings do not
		// break the comparison.
		Assert.Equal("[Recording] Started\n[Recording] Paused\n[Recording] Resumed\n[Recording] Stopped\n[Recording] Playing the last recording\n", log.Replace("\r", ""));

		host.Run("tap");
		host.Run("wait 0.2");
		Assert.True(World.Find<PathologicalGames.SpawnPool>("BoosterPool").transform.childCount > 0);
		// Booster effects spawn into the pool after a tap and are gone 1.5 seconds later.
		host.Run("wait 1.5");
		Assert.Null(World.Find<Transform>("Booster(Clone)"));

		GameObject dead = (GameObject)Object.Instantiate(Game.DeadPersonPrefab, new Vector3(0, 4, 0), Quaternion.identity);
		dead.GetComponent<DeadPerson>().MoveDeadPerson();
		// Within 0.6 seconds the dead person reaches the origin with its x scale at 10 and logs
		// PersonMoveEnd.
		log = World.Log(() => host.Run("wait 0.6"));
		Assert.Contains("PersonMoveEnd", log);
		Assert.Equal(Vector3.zero, dead.transform.position);
		Assert.Equal(10f, dead.transform.localScale.x, 3);
		host.Run("wait 1.5");
		// The == comparison uses Unity's destroyed-object check; 1.5 more seconds destroy the
		// object and bring up the popup.
		Assert.True(dead == null);
		Assert.Contains("IngamePopupUI", host.Screen());
	}
}
