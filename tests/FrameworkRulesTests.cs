/*
 * Checks the framework's shared helpers one at a time. Each test first calls World.Start so the
 * singletons and scenes exist before anything is touched. Most tests call a helper directly and
 * read its result. The login, sound and ad tests also advance the host's clock with Run("wait …"),
 * because their results appear only after timed steps, and they read the rendered screen text to
 * see which UI is up.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules of the framework's own helpers (XOR values, prefs, strings, the Java class
/// pool, login, sound, video ads), run inside the host's scenes.</summary>
public class FrameworkRulesTests
{
	[Fact]
	public void XorValueRoundTripsWithoutHoldingThePlainNumber()
	{
		World.Start();
		DRADAFEN_XORValue xor = CSingleton<DRADAFEN_XORValue>.Instance;
		// Zero is included because the encoded form must differ from the plain number even for 0,
		// and -56 checks that the round trip keeps the sign.
		foreach (int value in new[] { 0, 1234, -56 })
		{
			Assert.NotEqual(value, xor.IntToXor(value));
			Assert.Equal(value, xor.XorToInt(xor.IntToXor(value)));
		}
	}

	[Fact]
	public void PrefsGiveTheDefaultAndKeepAValueAcrossARestart()
	{
		World.Start();
		Assert.Equal(7, DRADAFEN_Prefs.Instance.GetInt("Missing", 7));
		// With no default given, a missing key reads as 0.
		Assert.Equal(0, DRADAFEN_Prefs.Instance.GetInt("Missing"));
		DRADAFEN_Prefs.Instance.SetInt("GameoverCount", 12);

		// Starting again on the persistent data folder acts as a relaunch, so the 12 must come
		// back from storage rather than from the old instance.
		World.Start(saveFolder: Application.persistentDataPath);
		Assert.Equal(12, DRADAFEN_Prefs.Instance.GetInt("GameoverCount"));
	}

	[Fact]
	public void StringHelpersClearOnAskAndReadNonNumbersAsZero()
	{
		World.Start();
		DRADAFEN_StringBuilder builder = CSingleton<DRADAFEN_StringBuilder>.Instance;
		Assert.Equal("1 / 3", builder.Append(true, "1", " / ", "3"));
		Assert.Equal("1 / 3!", builder.Append(false, "!"));
		Assert.Equal("2", builder.Append(true, "2"));

		DRADAFEN_Util util = CSingleton<DRADAFEN_Util>.Instance;
		Assert.Equal(2, util.StringToInt("2"));
		Assert.Equal(0, util.StringToInt("page"));
		Assert.Equal(0, util.StringToInt(""));
	}

	[Fact]
	public void ProxyPoolKeepsOneJavaClassPerName()
	{
		World.Start();
		// The private static pool is read by reflection so the test can count the cached classes
		// directly.
		IDictionary pool = (IDictionary)typeof(DRADAFEN_AOS_ProxyPool).GetField("mClassPool", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		DRADAFEN_AOS_ProxyPool.CallStatic("a.Native", "First");
		object first = pool["a.Native"];
		// A second call on "a.Native" with another method and argument must reuse the cached
		// entry, so two names give a count of 2 and the same object for "a.Native".
		DRADAFEN_AOS_ProxyPool.CallStatic("a.Native", "Second", "x");
		DRADAFEN_AOS_ProxyPool.CallStatic("b.Native", "First");
		Assert.Equal(2, pool.Count);
		Assert.Same(first, pool["a.Native"]);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LoginAttemptThatEndsConnectedOrNotEndsTheFirstLogin(bool serviceAnswers)
	{
		Host host = World.Start();
		// This is set before any waiting so that the login attempt begun during launch sees this
		// answer.
		SA_Singleton<UM_GameServiceManager>.Instance.IsServiceAvailable = serviceAnswers;
		// At 5 seconds the login is still running, with the first-login flag set and LoginUI
		// shown; three more seconds let it finish whether or not the service answered.
		host.Run("wait 5");
		Assert.True(Dev1Framework.Instance.IsFirstLogin);
		Assert.Contains("LoginUI", host.Screen());

		host.Run("wait 3");
		Assert.False(Dev1Framework.Instance.IsFirstLogin);
		Assert.Equal(serviceAnswers, DRADAFEN_PlatformManager.Instance.IsLogIn());
		Assert.DoesNotContain("LoginUI", host.Screen());
	}

	[Fact]
	public void PlaySEGivesTheClipLengthAndNothingWhenSoundIsOffOrUnknownAndListenersTurnBackOn()
	{
		World.Start().Run("wait 8");
		// 0.2 seconds is the button clip's length, compared to three decimals; an unknown name and
		// sound switched off both give 0.
		Assert.Equal(0.2f, DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON"), 3);
		Assert.Equal(0f, DRADAFEN_SoundManager.Instance.PlaySE("FX_Unknown"));
		DRADAFEN_Prefs.Instance.SetInt(DRADAFEN_Global.SOUND_ENABLE, 0);
		Assert.Equal(0f, DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON"));

		AudioListener listener = Camera.main.GetComponent<AudioListener>();
		DRADAFEN_Global.SetAudioListener(false);
		Assert.False(listener.enabled);
		DRADAFEN_Global.SetAudioListener(true);
		Assert.True(listener.enabled);
	}

	[Fact]
	public void ShowAdMovesTheFrameworkToGamePlayingWhenTheAdCloses()
	{
		Host host = World.Start();
		host.Run("wait 8");
		DRADAFEN_UnityAdsManager.CheckInitialize();
		Assert.True(DRADAFEN_UnityAdsManager.IsReady());
		DRADAFEN_UnityAdsManager.ShowAd();
		// ShowAd returns before the ad closes, so the state changes only after the next
		// 0.02-second step.
		Assert.NotEqual(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING, Dev1Framework.Instance.gameState);
		host.Run("wait 0.02");
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING, Dev1Framework.Instance.gameState);
		Assert.Contains("IngameUI", host.Screen());
	}
}
