// Stand-ins for the screen recording, push and analytics plug-ins. Recording is plain: readiness
// is reported once a frame after a handler attaches, and what would be shown is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
	static Action<bool> sReadyForRecording;
	static bool sRecording;
	public static int MaxRecordingMinutesLength { get; private set; }
	public static bool LowMemoryDevice { get; private set; }

	public static event Action<bool> ReadyForRecording
	{
		add { sReadyForRecording += value; Engine.Later(() => value(true)); }
		remove { sReadyForRecording -= value; }
	}
	public static Action RecordingStopped;

	public static void SetMaxRecordingMinutesLength(int minutes) { MaxRecordingMinutesLength = minutes; }
	public static void SetLowMemoryDevice(bool lowMemory) { LowMemoryDevice = lowMemory; }
	/// <summary>
	/// Always true in this stub, whereas Everyplay answers by the device and platform.
	/// </summary>
	public static bool IsSupported() { return true; }
	public static bool IsRecordingSupported() { return true; }
	public static bool IsRecording() { return sRecording; }
	public static void StartRecording() { sRecording = true; Debug.Log("[Recording] Started"); }
	public static void StopRecording()
	{
		if (!sRecording) return;
		sRecording = false;
		Debug.Log("[Recording] Stopped");
		if (RecordingStopped != null) RecordingStopped();
	}
	/// <summary>
	/// Pausing and resuming only log here and leave IsRecording unchanged; Everyplay itself pauses
	/// and resumes the capture.
	/// </summary>
	public static void PauseRecording() { Debug.Log("[Recording] Paused"); }
	public static void ResumeRecording() { Debug.Log("[Recording] Resumed"); }
	public static void PlayLastRecording() { Debug.Log("[Recording] Playing the last recording"); }
	public static void ShowSharingModal() { Debug.Log("[Recording] Sharing"); }
}

public class OneSignal
{
	public enum LOG_LEVEL { NONE, FATAL, ERROR, WARN, INFO, DEBUG, VERBOSE }
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);
}

/// <summary>The analytics service: each event is kept as a hit and logged.</summary>
public static class GoogleAnalytics
{
	public static readonly List<string> Hits = new List<string>();

	static void Send(string action)
	{
		Hits.Add(action);
		Debug.Log("[Analytics] " + action);
	}

	public static void SendGamePlay() { Send("GamePlay"); }
	public static void SendGameContinue() { Send("GameContinue"); }
	public static void SendShare() { Send("Share"); }
}
