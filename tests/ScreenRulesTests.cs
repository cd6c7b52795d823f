/*
 * Checks the service-facing rules and a few screen helpers directly: the achievement table,
 * leaderboard sync, guide pages, the debug log and saved options. Each test starts the launch
 * scenes and usually waits 8 seconds, so login is over and the title is up. It then calls the
 * manager or clicks, and reads the game service's recorded progress, the prefs or a label's text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the screens and services rest on, called inside the host's scenes.</summary>
public class ScreenRulesTests
{
	static UM_GameServiceManager Service { get { return SA_Singleton<UM_GameServiceManager>.Instance; } }
	static DRADAFEN_Prefs Prefs { get { return DRADAFEN_Prefs.Instance; } }

	[Fact]
	public void AchievementTableCountsOnlyItsTypeGatesScoresAndSendsNothingLoggedOut()
	{
		Host host = World.Start();
		// Turning the service off before login means the play-count increase of 1000 reports
		// nothing.
		Service.IsServiceAvailable = false;
		host.Run("wait 8");
		DRADAFEN_AchievementManager achievements = DRADAFEN_AchievementManager.Instance;
		achievements.IncreaseAchievement(1000, ACHIEVEMENT_TYPE.PLAYCOUNT);
		Assert.Equal(0f, Service.GetAchievementProgress("achievement_beginer"));

		// A second start with the service back on repeats the checks with a fresh manager
		// instance.
		World.Start().Run("wait 8");
		achievements = DRADAFEN_AchievementManager.Instance;
		// 209 is below the score gate for egyptian, so nothing is sent; 420 reports 200 for
		// egyptian and 100 for chinese, but nothing for parisienne, whose gate it does not reach.
		achievements.IncreaseAchievement(209, ACHIEVEMENT_TYPE.SCORE);
		Assert.Equal(0f, Service.GetAchievementProgress("achievement_egyptian"));
		achievements.IncreaseAchievement(420, ACHIEVEMENT_TYPE.SCORE);
		Assert.Equal(200f, Service.GetAchievementProgress("achievement_egyptian"), 3);
		Assert.Equal(100f, Service.GetAchievementProgress("achievement_chinese"), 3);
		Assert.Equal(0f, Service.GetAchievementProgress("achievement_parisienne"));

		// Each call counts only its own type: 5 objects give 50 to never_falliing and nothing to
		// the play-count achievements until a play is counted.
		achievements.IncreaseAchievement(5, ACHIEVEMENT_TYPE.ACCUM_OBJECT);
		Assert.Equal(50f, Service.GetAchievementProgress("achievement_never_falliing"), 3);
		Assert.Equal(0f, Service.GetAchievementProgress("achievement_beginer"));
		achievements.IncreaseAchievement(1, ACHIEVEMENT_TYPE.PLAYCOUNT);
		Assert.Equal(10f, Service.GetAchievementProgress("achievement_beginer"), 3);
		// One play gives 10 to beginer and 0.1 to you_are_insane.
		Assert.Equal(0.1f, Service.GetAchievementProgress("achievement_you_are_insane"), 3);
	}

	[Fact]
	public void LeaderboardSyncKeepsTheHigherScoreAndNeverSubmitsADowngrade()
	{
		World.Start().Run("wait 8");
		DRADAFEN_LeaderboardManager leaderboard = DRADAFEN_LeaderboardManager.Instance;
		Service.SubmitScore("leaderboard_high_score", 9);
		Prefs.SetInt(DRADAFEN_Global.HIGHSCORE, 5);
		// The service's 9 beats the saved 5, so sync returns 9 and writes it to both the prefs and
		// the framework.
		Assert.Equal(9, leaderboard.SynchronizeHighScore());
		Assert.Equal(9, Prefs.GetInt(DRADAFEN_Global.HIGHSCORE));
		Assert.Equal(9, Dev1Framework.Instance.HighScore);

		Prefs.SetInt(DRADAFEN_Global.HIGHSCORE, 12);
		// Now the saved 12 beats 9, so sync submits 12 to the service.
		Assert.Equal(12, leaderboard.SynchronizeHighScore());
		Assert.Equal(12, Service.GetCurrentPlayerScore("leaderboard_high_score"));

		// A lower score of 3 is never submitted: the log has no SubmitScore line and the service
		// keeps 12.
		string log = World.Log(() => leaderboard.SubmitScore(3));
		Assert.DoesNotContain("SubmitScore", log);
		Assert.Equal(12, Service.GetCurrentPlayerScore("leaderboard_high_score"));
	}

	[Fact]
	public void GameGuideArrowsAndPageLabelFollowThePage()
	{
		Host host = World.Start();
		host.Run("wait 8");
		host.Run("click GameGuideButton");
		host.Run("wait 0.3");
		UISprite left = World.Find<UISprite>("PageLeftArrow"), right = World.Find<UISprite>("PageRightArrow");
		string[] expected = { "1 / 3", "2 / 3", "3 / 3" };
		for (int page = 0; page < 3; page++)
		{
			// The "page" command jumps straight to a page; the left arrow shows past page 0 and
			// the right arrow before page 2.
			host.Run("page " + page);
			Assert.Equal(expected[page], World.Text("PageLabel"));
			Assert.Equal(page > 0, left.enabled);
			Assert.Equal(page < 2, right.enabled);
		}
	}

	[Fact]
	public void ScreenLogNumbersEveryLineAndKeepsTheLastLineCount()
	{
		World.Start(debug: true).Run("wait 8");
		UILabel label = World.Find<UILabel>("LogMessageLabel");
		DRADAFEN_UIManager.Instance.DebugUI.Log("probe");
		// The trailing newline is removed and "\r" trimmed so the lines split the same way on any
		// platform.
		string[] lines = label.text.TrimEnd('\n').Split('\n').Select(line => line.TrimEnd('\r')).ToArray();
		// The label holds exactly maxLineCount lines; launch output already filled it, so the
		// probe's number is higher than that count.
		Assert.Equal(label.maxLineCount, lines.Length);
		Assert.Matches("^\\[\\d{4}\\] probe$", lines[lines.Length - 1]);
		int last = int.Parse(lines[lines.Length - 1].Substring(1, 4));
		Assert.True(last > label.maxLineCount);
		for (int i = 0; i < lines.Length; i++)
			Assert.StartsWith("[" + (last - lines.Length + 1 + i).ToString("D4") + "]", lines[i]);
	}

	[Fact]
	public void SoundAndRecordOptionsAreSavedAsOneAndZero()
	{
		Host host = World.Start();
		host.Run("wait 8");
		host.Run("click SoundToggle");
		host.Run("click RecordToggle");
		// The default of 1 is passed when reading, so a missing key cannot pass for a saved 0.
		Assert.Equal(0, Prefs.GetInt(DRADAFEN_Global.SOUND_ENABLE, 1));
		Assert.Equal(1, Prefs.GetInt(DRADAFEN_Global.RECORD_ENABLE));
		host.Run("click SoundToggle");
		host.Run("click RecordToggle");
		Assert.Equal(1, Prefs.GetInt(DRADAFEN_Global.SOUND_ENABLE));
		Assert.Equal(0, Prefs.GetInt(DRADAFEN_Global.RECORD_ENABLE, 1));
	}

	[Fact]
	public void ButtonSpriteChangerKeepsTheSpriteWhenANameIsEmpty()
	{
		World.Start().Run("wait 8");
		DRADAFEN_ButtonSpriteChanger changer = GameObject.Find("StartButton").AddComponent<DRADAFEN_ButtonSpriteChanger>();
		changer.TargetSprite = changer.GetComponent<UISprite>();
		changer.NormalName = "start_normal";
		// An empty name keeps the current sprite: pressing leaves start_normal and plays the
		// button sound, and disabling leaves start_hover.
		changer.PressedName = "";
		changer.HoverName = "start_hover";
		changer.DisabledName = "";
		changer.NormalButton();
		changer.PressedButton();
		Assert.Equal("start_normal", changer.TargetSprite.spriteName);
		Assert.Equal("FX_UI_BUTTON", DRADAFEN_SoundManager.Instance.GetComponent<AudioSource>().lastPlayed.name);
		changer.HoverButton();
		changer.DisabledButton();
		Assert.Equal("start_hover", changer.TargetSprite.spriteName);
	}
}
