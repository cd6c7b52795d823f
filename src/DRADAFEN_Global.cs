/*
 * Static helpers shared by the managers: the prefs key names, an on/off lookup for int options, a
 * switch for active audio listeners, and a log that writes to the Unity console and, when
 * Dev1Framework allows it, to the on-screen UI log.
 */
using UnityEngine;

/// <summary>
///       DRADAFEN_Global
/// </summary>
public class DRADAFEN_Global : MonoBehaviour {
	
	#region PUBLIC_VARIABLES
	
	public static readonly string HIGHSCORE = "HighScore";
	public static readonly string SOUND_ENABLE = "SoundEnable";
	public static readonly string RECORD_ENABLE = "RecordEnable";
	
	#endregion
	
	#region PUBLIC_METHODS

	// Option 설정 여부
	public static bool IsOptionEnable( string optionName, int defaultValue = 0 ) {
		// Only a value of 1 from GetInt counts as on; 0, 2 or -1 all give false.
		bool is_enable = false;
		
		int enable_flag = CSingleton<DRADAFEN_Prefs>.Instance.GetInt( optionName, defaultValue );
		if( enable_flag == 1 )
			is_enable = true;
		else 
			is_enable = false;
		
		return is_enable;
	}
	
	// Audio on-off
	public static void SetAudioListener( bool isEnable ) {
		AudioListener[] listeners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
		if( listeners != null ) {
			for( int i = 0; i < listeners.Length; i++ ) {
				// Listeners on inactive objects are skipped; a disabled one is switched back on.
				if ( listeners[i] && listeners[ i ].gameObject.activeInHierarchy ) {
					listeners[i].enabled = isEnable;
				}
			}
		}
	}	
	
	// LOG
	public static void Log( string msg ) {
		if( false == CSingletonMonobehaviour<Dev1Framework>.Instance.IsShowLogMessage ) 
			return;
		Debug.Log( msg );

		// A negative gameState keeps messages off the screen log, while the console log still
		// receives them.
		if( CSingletonMonobehaviour<Dev1Framework>.Instance.gameState < 0  )
			return;
		if( true == CSingletonMonobehaviour<Dev1Framework>.Instance.IsShowScreenLogMessage ) 
			CSingletonMonobehaviour<DRADAFEN_UIManager>.Instance.Log( msg );	
	}

	#endregion
}
