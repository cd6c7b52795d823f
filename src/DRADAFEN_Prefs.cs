using UnityEngine;

/// <summary>
/// Saved settings and records through PlayerPrefs; every write is saved at once.
/// </summary>
public class DRADAFEN_Prefs : CSingleton<DRADAFEN_Prefs> {
	#region PUBLIC_METHODS
	public int GetInt( string key, int defaultValue = 0 ) {
		return PlayerPrefs.GetInt( key, defaultValue );
	}

	public void SetInt( string key, int value ) {
		PlayerPrefs.SetInt( key, value );
		PlayerPrefs.Save();
	}
	#endregion
}
