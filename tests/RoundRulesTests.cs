/*
 * Calls the round's rule methods directly inside a round already in play. Each test sets
 * MovedObstacleCount or fuel by hand and reads the answer at once, advancing time only where a
 * timed effect is checked. The counts chosen sit inside sections (10, 40), in the last one (60)
 * and past it in the turning area (61). Column, hill, gauge and background checks use the scene's
 * own objects, and the score and achievement checks go through the framework singletons.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules the round rests on, called inside the host's game level.</summary>
public class RoundRulesTests
{
	static GameManager Game { get { return GameManager.Instance; } }

	[Fact]
	public void SafeAreaLookUpGivesEachSectionsGapAndNoneOutside()
	{
		World.Playing();
		// At count 10, gap index 6 is safe and 5 is not; at 40, index 5 is safe; at 61, past the
		// last section, index 8 is not.
		Game.MovedObstacleCount = 10;
		Assert.True(Game.IsValidSafeArea(6));
		Assert.False(Game.IsValidSafeArea(5));
		Game.MovedObstacleCount = 40;
		Assert.True(Game.IsValidSafeArea(5));
		Game.MovedObstacleCount = 61;
		Assert.False(Game.IsValidSafeArea(8));
	}

	[Fact]
	public void FuelAndCloudsComeEveryIntervalOnlyWhereTheSectionAllows()
	{
		World.Playing();
		// Over counts 0 to 60, fuel appears only at 12, 24 and 36, so the later multiples of 12
		// (48 and 60) are left out.
		int[] fuel = Enumerable.Range(0, 61).Where(count => { Game.MovedObstacleCount = count; return Game.IsCreateFuel(); }).ToArray();
		Assert.Equal(new[] { 12, 24, 36 }, fuel);
		// Clouds appear at every multiple of 20 in the range.
		int[] clouds = Enumerable.Range(0, 61).Where(count => { Game.MovedObstacleCount = count; return Game.IsCreateCloud(); }).ToArray();
		Assert.Equal(new[] { 20, 40, 60 }, clouds);
	}

	[Fact]
	public void TurningAreaAfterTheLastSectionStartsTheNextStage()
	{
		World.Playing();
		Game.MovedObstacleCount = 60;
		// 60 is still inside the last section, so there is no turn.
		Assert.False(Game.CheckTurningArea());

		for (int turn = 1; turn <= 3; turn++)
		{
			// Each pass beyond 60 turns the stage: the stage index moves on by one modulo StageMax
			// and the count restarts at 1.
			Game.MovedObstacleCount = 61;
			Assert.True(Game.CheckTurningArea());
			Assert.Equal(turn % Game.StageMax, Game.StageIndex);
			Assert.Equal(1, Game.MovedObstacleCount);
		}
		// After three turns the cloud interval is 17 and the fuel margin is 0.2.
		Assert.Equal(17, Game.CreatingCloudInterval);
		Assert.Equal(0.2f, Game.FuelCreationMargin, 3);

		Obstacle column = (Obstacle)Object.FindObjectsOfType(typeof(Obstacle))[0];
		Game.MovedObstacleCount = 61;
		// In the turning area the column gets no obstacles at the top or bottom, whatever the
		// previous indices were.
		column.CalculateValue(3, 3);
		Assert.Equal(0, column.ObstacleTopIndex);
		Assert.Equal(0, column.ObstacleBottomIndex);
	}

	[Fact]
	public void FuelIsCappedAtTheMaximumAndNeverBelowZero()
	{
		World.Playing();
		Game.IncreaseFuel(10);
		// Starting full at 30, adding 10 stays at the maximum; taking away more than the maximum
		// stops at 0, and the label follows.
		Assert.Equal(Game.FuelMaxCount, Game.RemainedFuelCount);
		Game.DecreaseFuel(Game.FuelMaxCount + 5);
		Assert.Equal(0, Game.RemainedFuelCount);
		Assert.Equal("0", World.Text("FuelCountLabel"));
	}

	[Fact]
	public void EmptyTankThrustsWeakerAndSpendsNothing()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		Game.DecreaseFuel(Game.FuelMaxCount);
		Rigidbody2D body = GameObject.Find("Player").GetComponent<Rigidbody2D>();
		host.Run("tap");
		// With no fuel a tap still pushes the player up, but at most to 70% of the speed cap, and
		// it spends nothing.
		Assert.InRange(body.velocity.y, 0f, Game.MomentumSpeedMaxValue.y * 0.7f);
		Assert.Equal(0, Game.RemainedFuelCount);
	}

	[Fact]
	public void CalculateValueKeepsEveryGapInsideTheSafeArea()
	{
		World.Playing();
		Obstacle column = (Obstacle)Object.FindObjectsOfType(typeof(Obstacle))[0];
		foreach (int count in new[] { 5, 30, 50 })
		{
			Game.MovedObstacleCount = count;
			for (int i = 0; i < 100; i++)
			{
				// Each call takes the manager's previous indices, so 100 calls per count run
				// through chained columns; the gap index is always 8 minus the top and bottom
				// obstacle counts.
				column.CalculateValue(ObstacleManager.Instance.PrevObstacleTopIndex, ObstacleManager.Instance.PrevObstacleBottomIndex);
				Assert.True(Game.IsValidSafeArea(column.ScoreAreaIndex));
				Assert.Equal(8 - column.ObstacleTopIndex - column.ObstacleBottomIndex, column.ScoreAreaIndex);
			}
		}
	}

	[Theory]
	[InlineData(0, 0, false)]
	[InlineData(3, 1, false)]
	[InlineData(4, 2, false)]
	[InlineData(30, 3, false)]
	[InlineData(31, 1, true)]
	[InlineData(500, 1, true)]
	public void HillShowsTombstonesForTheBandOfGameOvers(int gameOvers, int tombs, bool big)
	{
		World.Playing();
		Hill hill = World.Find<Hill>("StartHill");
		Game.GameoverCount = gameOvers;
		// InitHill is called again so the hill picks up the new game-over count.
		hill.InitHill();
		Assert.Equal(tombs, hill.TombSpriteList.Count(tomb => tomb.sprite != null));
		if (tombs > 0) Assert.Equal(big ? hill.TombBigSprite : hill.TombSmallSprite, hill.TombSpriteList[0].sprite);
	}

	[Fact]
	public void FuelGaugeColourBandsAndTheLowFuelAlert()
	{
		Host host = World.Playing();
		Game.IsGodMode = true;
		FuelGauge gauge = World.Find<FuelGauge>("FuelGauge");
		// 30 - 10 = 20 keeps the first colour with a bar of 20/30; a further 6 brings it to 14,
		// which moves to the second colour without the alert.
		Game.DecreaseFuel(10);
		Assert.Equal(gauge.FuelGaugeColors[0], gauge.FuelGaugeSprite.color);
		Assert.Equal(20 / 30f, gauge.FuelGaugeBar.value, 3);
		Game.DecreaseFuel(6);
		Assert.Equal(gauge.FuelGaugeColors[1], gauge.FuelGaugeSprite.color);
		Assert.False(gauge.FuelGuageAlertObject.activeSelf);

		// At 4 the third colour shows, the alert turns on and FX_Alert plays.
		Game.DecreaseFuel(10);
		Assert.Equal(gauge.FuelGaugeColors[2], gauge.FuelGaugeSprite.color);
		Assert.True(gauge.FuelGuageAlertObject.activeSelf);
		Assert.Equal("FX_Alert", DRADAFEN_SoundManager.Instance.GetComponent<AudioSource>().lastPlayed.name);
		// The alert blinks: it is off 0.1 seconds later and still off at 2.2 seconds.
		host.Run("wait 0.1");
		Assert.False(gauge.FuelGuageAlertObject.activeSelf);
		host.Run("wait 2.1");
		Assert.False(gauge.FuelGuageAlertObject.activeSelf);
	}

	[Fact]
	public void BackgroundSpritesRunThroughEachStageInTheShuffledOrder()
	{
		World.Playing();
		BackgroundManager manager = BackgroundManager.Instance;
		// Fifteen sprites in a row; the first six characters of each name the stage, and the rest
		// runs "_bg1" to "_bg5" in order.
		string[] names = Enumerable.Range(0, 15).Select(i => manager.GetBackgroundSprite().name).ToArray();
		string[] stages = names.Select(name => name.Substring(0, 6)).Distinct().ToArray();
		Assert.Equal(3, stages.Length);
		for (int i = 0; i < 15; i++)
			Assert.Equal("_bg" + (i % 5 + 1), names[i].Substring(6));
		// Each block of five stays in one stage, so the second block all comes from the second
		// stage seen.
		Assert.All(names.Skip(5).Take(5), name => Assert.StartsWith(stages[1], name));
	}

	[Fact]
	public void OneContinueThenResultsAndOnlyAStrictlyHigherScoreIsSaved()
	{
		Host host = World.Playing();
		Dev1Framework framework = Dev1Framework.Instance;
		// One continue is available at the start of a round.
		Assert.Equal(1, framework.GameContinueAvailableCount);
		framework.HighScore = 10;
		DRADAFEN_Prefs.Instance.SetInt(DRADAFEN_Global.HIGHSCORE, 3);
		framework.GameScore = 10;
		// The first game over uses the continue and shows the popup over the in-game UI; the
		// second goes to results.
		framework.GameOver();
		Assert.Equal(0, framework.GameContinueAvailableCount);
		Assert.Contains("screens: IngameUI, IngamePopupUI", host.Screen());

		framework.GameOver();
		Assert.Contains("screens: GameResultUI", host.Screen());
		// A score equal to the high score of 10 saves nothing, so the stored 3 stays.
		Assert.Equal(3, DRADAFEN_Prefs.Instance.GetInt(DRADAFEN_Global.HIGHSCORE));

		framework.GameScore = 11;
		// 11 beats 10, so it becomes the high score and is saved.
		framework.GameOver();
		Assert.Equal(11, framework.HighScore);
		Assert.Equal(11, DRADAFEN_Prefs.Instance.GetInt(DRADAFEN_Global.HIGHSCORE));
	}

	[Fact]
	public void AccumulatedScoreAchievementNeverStepsBack()
	{
		World.Playing();
		FieldInfo listField = typeof(DRADAFEN_AchievementManager).GetField("achievementList", BindingFlags.Instance | BindingFlags.NonPublic);
		IList list = (IList)listField.GetValue(DRADAFEN_AchievementManager.Instance);
		System.Type info = typeof(DRADAFEN_AchievementManager).GetNestedType("AchievementInfo", BindingFlags.NonPublic);
		// A private nested AchievementInfo is created by reflection and added to the private list,
		// so the manager tracks an accumulated-score achievement named "accumulated".
		list.Add(System.Activator.CreateInstance(info, "accumulated", 100, true, ACHIEVEMENT_TYPE.ACCUM_SCORE));

		Dev1Framework.Instance.SetScore(10, "m");
		Dev1Framework.Instance.SetScore(4, "m");
		Dev1Framework.Instance.AddScore(1, "m");
		// Progress ends at 11, so setting the lower score of 4 did not pull it back.
		Assert.Equal(11f, SA_Singleton<UM_GameServiceManager>.Instance.GetAchievementProgress("accumulated"), 3);
	}
}
