/*
 * Plays a round end to end through the host: launch and title, the intro flight, thrust and fuel,
 * scrolling columns, clouds and backgrounds, pickups, the crash and the continue popup.
 * World.Start begins at launch, World.Playing begins in a round already in play, and World.AtPopup
 * begins at the continue popup. Each step either advances time with Run("wait …") or feeds input
 * with tap, hold and click. Assertions read live scene objects, GameManager state and the screen
 * text the host renders. Most tests set IsGodMode so the player cannot crash while the clock runs.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>A round played from launch to the continue popup, driven through the host.</summary>
public class RoundPlayTests
{
	static GameManager Game { get { return GameManager.Instance; } }
	/// <summary>
	/// The player is looked up by name on every use, so each read finds whatever object is current
	/// after restarts.
	/// </summary>
	static Transform Player { get { return GameObject.Find("Player").transform; } }

	[Fact]
	public void LaunchFadesTheSplashInThenShowsTheTitleOnceLoginEnds()
	{
		Host host = World.Start();
		// 1.5 seconds is mid-fade, so the splash alpha must sit between its two ends.
		host.Run("wait 1.5");
		Assert.InRange(World.Find<UI2DSprite>("Splash").alpha, 0.2f, 0.8f);

		// 8 seconds in all is enough for login to finish; the "\n" after the 0 stops a longer
		// score that starts with 0 from matching.
		host.Run("wait 6.5");
		string screen = host.Screen();
		Assert.Contains("screens: TitleUI", screen);
		Assert.Contains("HighScoreLabel: 0\n", screen);
		Assert.Contains("SoundToggle: on", screen);
		Assert.Contains("RecordToggle: off", screen);
		Assert.DoesNotContain("LoginUI", screen);
		Assert.DoesNotContain("Splash", screen);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StartLaysOutTheRoundThenFliesTheIntroIntoPlay()
	{
		Host host = World.Start();
		// Five game overs put the start hill in the band with two tombstones, which is checked
		// after the click.
		DRADAFEN_Prefs.Instance.SetInt("GameoverCount", 5);
		host.Run("wait 8");
		host.Run("click StartButton");

		Assert.Equal("30", World.Text("FuelCountLabel"));
		// Twelve columns are laid out when the round starts.
		Assert.Equal(12, Object.FindObjectsOfType(typeof(Obstacle)).Length);
		Assert.All(World.Find<Transform>("Backgrounds").GetComponentsInChildren<BackgroundRepeater>(), r => Assert.NotNull(r.GetComponent<SpriteRenderer>().sprite));
		Assert.Equal(2, World.Find<Hill>("StartHill").TombSpriteList.Count(tomb => tomb.sprite != null));
		Assert.Equal(GameState.GameState_GameStart, Game.gameState);

		// The intro flight takes under a second, after which play begins with the score at 0m.
		host.Run("wait 1");
		Assert.Equal(GameState.GameState_GamePlaying, Game.gameState);
		Assert.Contains("screens: IngameUI", host.Screen());
		Assert.Contains("GameScoreLabel: 0m", host.Screen());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TapThrustsAndSpendsFuelHoldThrustsAgainInfiniteFuelSpendsNone()
	{
		// debug: true is needed because the balloon's shown coordinates come from the debug panel
		// text that ShownY parses.
		Host host = World.Playing(debug: true);
		Game.IsGodMode = true;
		Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
		float start = Player.position.y;
		// Reads the second number from a line like "Balloon: balloon (1.2, 3.4)"; the invariant
		// culture keeps the decimal point from depending on the machine's locale.
		float ShownY() => float.Parse(Regex.Match(host.Screen(), @"\nBalloon: balloon \(\S+, (\S+)\)").Groups[1].Value, CultureInfo.InvariantCulture);
		float shown = ShownY();
		host.Run("tap");
		// One tap spends one unit, so 30 becomes 29.
		Assert.Equal("29", World.Text("FuelCountLabel"));
		Assert.True(Player.Find("Boost").gameObject.activeSelf);
		float top = start;
		// Twenty steps of 0.02 seconds follow the climb for 0.4 seconds, keeping the highest y and
		// checking that upward speed never passes the cap.
		for (int i = 0; i < 20; i++)
		{
			host.Run("wait 0.02");
			top = System.Math.Max(top, Player.position.y);
			Assert.True(body.velocity.y <= Game.MomentumSpeedMaxValue.y);
		}
		Assert.InRange(top - start, 1f, 2f);
		Assert.True(ShownY() > shown);
		Assert.True(World.Find<PathologicalGames.SpawnPool>("BoosterPool").transform.childCount > 0);

		host.Run("hold 1");
		// Holding for one second spends several more units, leaving between 20 and 25 of the 29.
		Assert.InRange(int.Parse(World.Text("FuelCountLabel")), 20, 25);

		host.Run("click InfiniteFuelToggle");
		string fuel = World.Text("FuelCountLabel");
		host.Run("tap");
		// With infinite fuel on, a tap leaves the count unchanged.
		Assert.Equal(fuel, World.Text("FuelCountLabel"));
	}

	[Fact]
	public void ColumnsScrollComeBackInsideTheSafeAreaAndScore()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		Obstacle first = (Obstacle)Object.FindObjectsOfType(typeof(Obstacle))[0];
		float x = first.transform.position.x;
		host.Run("wait 0.5");
		// In 0.5 seconds a column moves left by half its per-second speed, compared to one
		// decimal.
		Assert.Equal(x - 0.5f * ObstacleManager.Instance.Speed, first.transform.position.x, 1);

		int moved = Game.MovedObstacleCount;
		host.Run("wait 6");
		// Six seconds must recycle at least three columns, and every column's gap must still be a
		// valid safe area for the current section.
		Assert.True(Game.MovedObstacleCount >= moved + 3);
		foreach (Obstacle column in Object.FindObjectsOfType(typeof(Obstacle)))
			Assert.True(Game.IsValidSafeArea(column.ScoreAreaIndex));
		Assert.True(World.Until(() => Game.PassedObstacleCount >= 1));
		// The score label shows the passed count with an "m" suffix, so one column reads 1m.
		Assert.Equal(Game.PassedObstacleCount + "m", World.Text("GameScoreLabel"));
	}

	[Fact]
	public void FuelPickupAddsTenUpToTheMaximumAndPlaysTheAura()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		// 30 - 15 leaves 15, so the pickup's +10 gives 25 without reaching the cap of 30.
		Game.DecreaseFuel(15);
		Fuel fuel = World.Find<Fuel>("pfFuel");
		// Waits, with a limit of 40, for the fuel to be moving and nearly level with the player in
		// x.
		Assert.True(World.Until(() => fuel.IsMove && fuel.transform.position.x < Player.position.x + 0.2f, 40));
		// Moving the player to the fuel's height and stopping it makes the next steps overlap the
		// pickup.
		Player.position = new Vector3(Player.position.x, fuel.transform.position.y, 0);
		Player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		host.Run("wait 0.04");
		Assert.Equal("25", World.Text("FuelCountLabel"));
		Assert.False(fuel.IsMove);
		Assert.NotNull(GameObject.Find("ChargeAura"));
		host.Run("wait 0.6");
		// The charge aura is gone within 0.6 seconds.
		Assert.Null(GameObject.Find("ChargeAura"));
	}

	[Fact]
	public void CloudComesInAtItsIntervalWithAWeightedTypeAndItsOpacity()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		Cloud cloud = World.Find<Cloud>("pfCloud");
		// The cloud counts as arrived once it is to the right of x = 0, and at that point the
		// moved-column count must be a multiple of the cloud interval.
		Assert.True(World.Until(() => cloud.transform.position.x > 0));
		Assert.Equal(0, Game.MovedObstacleCount % Game.CreatingCloudInterval);
		SpriteRenderer renderer = cloud.GetComponent<SpriteRenderer>();
		// The sprite's index in the list gives the cloud type, and that index picks the cloud's
		// opacity.
		int type = System.Array.IndexOf(cloud.CloudSpriteList, renderer.sprite);
		Assert.Equal(Game.CloudOpacityList[type], renderer.color.a);
		Assert.InRange(cloud.transform.position.y, -4f, 4f);

		float x = cloud.transform.position.x;
		host.Run("wait 1");
		// Clouds move Speed units per second, so one second moves them by Speed.
		Assert.Equal(x - cloud.Speed, cloud.transform.position.x, 1);
	}

	[Fact]
	public void BackgroundsScrollAndWrapWithTheNextSprite()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		Transform panel = GameObject.Find("Background1").transform;
		Sprite before = panel.GetComponent<SpriteRenderer>().sprite;
		float x = panel.position.x;
		host.Run("wait 1");
		Assert.Equal(x - BackgroundManager.Instance.BackgroundSpeed, panel.position.x, 1);

		// A wrap shows as the panel jumping back to the right of where it started, and it must
		// come back with a different sprite.
		Assert.True(World.Until(() => panel.position.x > x));
		Assert.NotEqual(before, panel.GetComponent<SpriteRenderer>().sprite);
		Transform decoration = GameObject.Find("BackgroundObject1").transform;
		float start = decoration.position.x;
		Assert.True(World.Until(() => decoration.position.x > start));
	}

	[Fact]
	public void CrashExplodesShakesAndOffersTheContinueASecondLaterGodModeNeverCrashes()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		// Eight seconds in god mode let the player fall below y = -5 without ending the round.
		host.Run("wait 8");
		Assert.True(Player.position.y < -5);
		Assert.Equal(GameState.GameState_GamePlaying, Game.gameState);

		host = World.Playing();
		Transform camera = GameObject.Find("Main Camera").transform;
		// A fresh round without god mode must reach GameEnding within a limit of 10.
		Assert.True(World.Until(() => Game.gameState == GameState.GameState_GameEnding, 10));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		host.Run("wait 0.1");
		// 0.1 seconds after the crash the camera is still shaking and the popup has not appeared
		// yet.
		Assert.NotEqual(Vector3.zero, camera.localPosition);
		Assert.DoesNotContain("IngamePopupUI", host.Screen());

		// After one more second the camera is back at zero, the explosion is gone and the popup is
		// shown.
		host.Run("wait 1");
		Assert.Equal(Vector3.zero, camera.localPosition);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
		Assert.Contains("IngamePopupUI", host.Screen());
	}

	[Fact]
	public void ContinueWithAnAdRestartsFromTheSpawnPointWithFullFuel()
	{
		Host host = World.AtPopup();
		host.Run("click YesButton");
		host.Run("wait 0.1");
		Assert.Contains("PressAnyKey", host.Screen());
		Assert.Equal("30", World.Text("FuelCountLabel"));
		// Continuing puts the player back at its spawn point with a full 30 and records a
		// GameContinue hit.
		Assert.Equal(Player.GetComponent<Player>().SpawnPos.position, Player.position);
		Assert.Contains("GameContinue", GoogleAnalytics.Hits);

		// The round waits on PressAnyKey until a tap, and play resumes after the intro second.
		host.Run("tap");
		host.Run("wait 1");
		Assert.Equal(GameState.GameState_GamePlaying, Game.gameState);
		Assert.Contains("screens: IngameUI", host.Screen());
	}

	[Fact]
	public void NoOrNoAdEndsTheRoundWithResults()
	{
		Host host = World.AtPopup();
		host.Run("click NoButton");
		Assert.Contains("screens: GameResultUI", host.Screen());

		host = World.AtPopup();
		// Reflection marks the ad library as not initialized, so Yes cannot show an ad and goes
		// straight to results like No.
		typeof(Advertisement).GetProperty("isInitialized").SetValue(null, false);
		host.Run("click YesButton");
		Assert.Contains("screens: GameResultUI", host.Screen());
	}
}
