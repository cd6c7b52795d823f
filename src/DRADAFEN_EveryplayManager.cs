/*
 * Drives Everyplay gameplay recording, and every record, pause, resume and replay call is gated on
 * the RecordEnable prefs option being 1. Start subscribes to the ready and stopped events, sets a
 * three-minute limit and turns on low-memory mode. The ready event stores whether recording is
 * possible and mirrors that on the title screen's record toggle.
 */
using UnityEngine;

public class DRADAFEN_EveryplayManager : CSingletonMonobehaviour<DRADAFEN_EveryplayManager> {
	
	#region PUBLIC_VARIABLE
	[HideInInspector]
	public bool IsReadyRecording;
	[HideInInspector]
	public bool IsInit;
		
	#endregion

	#region PRIVATE_FUNCTION
	
	#region PRIVATE_VARIABLE
	private bool IsShowView;

	#endregion	

	// Start Awake()
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
		
		IsReadyRecording= false;
		IsInit			= false;
		IsShowView		= false;
			
	}
	
	// Use this for initialization
	public void Start () 
	{
		DRADAFEN_Global.Log( "InitEveryplay" );
		IsInit = true;
		Everyplay.ReadyForRecording += this.OnReadyForRecording;
		Everyplay.RecordingStopped += this.OnRecordingStopped;
		// Optional: Change maximum video length when recording (in minutes). Default is 1 minute.
        Everyplay.SetMaxRecordingMinutesLength(3);
        // Optional: Enable 30fps lower quality video recording. Default is false.
		Everyplay.SetLowMemoryDevice(true);
	}
	
	public void OnReadyForRecording( bool enabled ) {
		IsReadyRecording = enabled;
		DRADAFEN_Global.Log("OnReadyForRecording2: enabled1-" + enabled + ", enabled2-" + Everyplay.IsSupported() +", enabled3-" + Everyplay.IsRecordingSupported());
		// Keeps the title record toggle in step with Everyplay's readiness, which needs
		// DRADAFEN_UIManager and its TitleUI to exist when the event fires.
		CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.TitleUI.SetRecordToggleButton( enabled );
	}
	
	private void OnRecordingStarted() {
		DRADAFEN_Global.Log( "OnRecordingStarted" );		
	}
	
	private void OnRecordingStopped() {
		DRADAFEN_Global.Log( "OnRecordingStopped" );
		if( IsShowView ) {
			IsShowView = false;
			EveryplayRecordShowView();
		}
		
	}	
	public void EveryplayRecordStart() {
		if( DRADAFEN_Global.IsOptionEnable( DRADAFEN_Global.RECORD_ENABLE, 0 ) == true ) {
			// Returns while recording is not ready or is already running, so a running recording
			// is never restarted.
			if( false == IsReadyRecording ) {
				return;
			}
			if( Everyplay.IsRecording() == true ) {
				return ;
			}
			Everyplay.StopRecording();
			Everyplay.StartRecording();
		}
	}
	
	public void EveryplayRecordStop( bool IsShowView = false ) {
		if( DRADAFEN_Global.IsOptionEnable( DRADAFEN_Global.RECORD_ENABLE, 0 ) == true ) {
			// Only stores whether to replay. OnRecordingStopped reads this flag when Everyplay
			// reports the stop, clears it and opens the last recording.
			this.IsShowView = IsShowView;
		}
	}	
	
	public void EveryplayRecordShowView() {
		if( DRADAFEN_Global.IsOptionEnable( DRADAFEN_Global.RECORD_ENABLE, 0 ) == true ) {
			DRADAFEN_Global.Log( "EveryplayRecordShowView" );
			Everyplay.PlayLastRecording();
		}
	}	
	
	
	public void EveryplayWatchView() {
		DRADAFEN_Global.Log( "EveryplayWatchView" );
		
		// Opens the sharing modal without checking the RecordEnable option.
		Everyplay.ShowSharingModal();
	}
	
	public void EveryplayRecordPause() {
		if( DRADAFEN_Global.IsOptionEnable( DRADAFEN_Global.RECORD_ENABLE, 0 ) == true ) {
			DRADAFEN_Global.Log( "EveryplayRecordPause" );
			Everyplay.PauseRecording();
		}
	}
	public void EveryplayRecordResume() {
		if( DRADAFEN_Global.IsOptionEnable( DRADAFEN_Global.RECORD_ENABLE, 0 ) == true ) {
			DRADAFEN_Global.Log( "EveryplayRecordResume" );
			Everyplay.ResumeRecording();
		}
	}	
	
	

	#endregion	
		
	#region PUBLIC_FUNCTION
	#endregion
}
