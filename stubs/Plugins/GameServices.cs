// Stand-in for the game-service plug-in (sign-in, leaderboards, achievements) and its settings. A
// plain in-memory service: Connect succeeds half a second later, scores keep the best per
// leaderboard, achievements keep their progress, and the service's screens are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public abstract class SA_Singleton<T> where T : class, new()
{
	static T sInstance;
	public static T Instance { get { return sInstance ?? (sInstance = new T()); } }
}

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	public UM_ConnectionState ConnectionState = UM_ConnectionState.UNDEFINED;
	public event Action<UM_ConnectionState> OnConnectionStateChanged;
	/// <summary>Whether the service answers; a test may turn it off to see a failed sign-in.</summary>
	public bool IsServiceAvailable = true;

	readonly Dictionary<string, long> mScores = new Dictionary<string, long>();
	readonly Dictionary<string, float> mAchievements = new Dictionary<string, float>();

	void SetState(UM_ConnectionState state)
	{
		ConnectionState = state;
		if (OnConnectionStateChanged != null) OnConnectionStateChanged(state);
	}

	/// <summary>Connecting now; connected, or disconnected when the service does not answer, half a
	/// second later, when the leaderboards and achievements are loaded too.</summary>
	public void Connect()
	{
		SetState(UM_ConnectionState.CONNECTING);
		Engine.Later(() =>
		{
			SetState(IsServiceAvailable ? UM_ConnectionState.CONNECTED : UM_ConnectionState.DISCONNECTED);
			if (ConnectionState != UM_ConnectionState.CONNECTED) return;
			if (GooglePlayManager.ActionLeaderboardsLoaded != null) GooglePlayManager.ActionLeaderboardsLoaded(new GooglePlayResult(true));
			if (GooglePlayManager.ActionAchievementsLoaded != null) GooglePlayManager.ActionAchievementsLoaded(new GooglePlayResult(true));
		}, 0.5f);
	}

	public long GetCurrentPlayerScore(string leaderboardId) { return mScores.TryGetValue(leaderboardId, out long score) ? score : 0; }

	public void SubmitScore(string leaderboardId, long score)
	{
		if (score > GetCurrentPlayerScore(leaderboardId)) mScores[leaderboardId] = score;
		Debug.Log("[GameService] SubmitScore " + leaderboardId + " " + score);
	}

	public float GetAchievementProgress(string achievementId) { return mAchievements.TryGetValue(achievementId, out float p) ? p : 0f; }

	public void IncrementAchievement(string achievementId, float value)
	{
		mAchievements[achievementId] = GetAchievementProgress(achievementId) + value;
		Debug.Log("[GameService] IncrementAchievement " + achievementId + " " + value);
	}

	public void ShowLeaderBoardUI(string leaderboardId)
	{
		Debug.Log("[GameService] Leaderboard " + leaderboardId + ": " + GetCurrentPlayerScore(leaderboardId));
	}

	public void ShowAchievementsUI()
	{
		List<string> shown = new List<string>();
		foreach (KeyValuePair<string, float> pair in mAchievements) shown.Add(pair.Key + " " + pair.Value);
		Debug.Log("[GameService] Achievements: " + (shown.Count == 0 ? "none" : string.Join(", ", shown)));
	}
}

public class UM_Leaderboard
{
	public string id;
}

/// <summary>Read from Resources/UltimateMobileSettings.json, which ships with the game.</summary>
public class UltimateMobileSettings
{
	static UltimateMobileSettings sInstance;
	public List<UM_Leaderboard> Leaderboards = new List<UM_Leaderboard>();

	public static UltimateMobileSettings Instance
	{
		get
		{
			if (sInstance == null)
			{
				string path = Path.Combine(AppContext.BaseDirectory, "Resources", "UltimateMobileSettings.json");
				sInstance = JsonSerializer.Deserialize<UltimateMobileSettings>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
			}
			return sInstance;
		}
	}
}

public class GooglePlayResult
{
	public bool isSuccess;
	public GooglePlayResult(bool isSuccess) { this.isSuccess = isSuccess; }
}

public class GP_GamesResult : GooglePlayResult
{
	public GP_GamesResult(bool isSuccess) : base(isSuccess) { }
}

public static class GooglePlayManager
{
	public static Action<GooglePlayResult> ActionLeaderboardsLoaded;
	public static Action<GooglePlayResult> ActionAchievementsLoaded;
	public static Action<GP_GamesResult> ActionAchievementUpdated;
}

public static class GameCenterManager
{
	public static bool IsPlayerAuthenticated { get { return false; } }
}

/// <summary>A native dialog, printed.</summary>
public class MobileNativeMessage
{
	public MobileNativeMessage(string title, string message) { Debug.Log("[Dialog] " + title + ": " + message); }
}
