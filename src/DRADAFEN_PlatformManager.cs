using UnityEngine;

/// <summary>
/// Sign-in to the game service, the loading overlay, the store and sharing.
/// </summary>
public class DRADAFEN_PlatformManager : CSingletonMonobehaviour<DRADAFEN_PlatformManager> {
	#region PRIVATE_FUNCTION
	void Awake() {
		DontDestroyOnLoad( gameObject );
	}

	/// <summary>
	/// A finished attempt, connected or not, ends the first login.
	/// </summary>
	void OnConnectionStateChanged( UM_ConnectionState state ) {
		DRADAFEN_Global.Log( "ConnectionState:" + state );
		if( state == UM_ConnectionState.CONNECTED || state == UM_ConnectionState.DISCONNECTED ) {
			Dev1Framework.Instance.IsFirstLogin = false;
		}
	}
	#endregion

	#region PUBLIC_FUNCTION
	public void InitPlatform() {
		SA_Singleton<UM_GameServiceManager>.Instance.OnConnectionStateChanged += OnConnectionStateChanged;
	}

	public void Login() {
		SA_Singleton<UM_GameServiceManager>.Instance.Connect();
	}

	public bool IsLogIn() {
		return SA_Singleton<UM_GameServiceManager>.Instance.ConnectionState == UM_ConnectionState.CONNECTED;
	}

	public void SetPreloader( bool IsShow, string message ) {
		DRADAFEN_Global.Log( message );
		DRADAFEN_UIManager.Instance.SetLoginLoading( IsShow );
	}

	public void GoToStoreHome() {
		DRADAFEN_AOS_SocialSharingProxy.GoToPlayStore();
	}

	/// <summary>
	/// Captures the screen and hands it to the share sheet with the score.
	/// </summary>
	public void ShareGameResult( int score ) {
		Texture2D texture = new Texture2D( Screen.width, Screen.height );
		texture.ReadPixels( new Rect( 0, 0, Screen.width, Screen.height ), 0, 0 );
		texture.Apply();
		DRADAFEN_AOS_SocialSharingProxy.StartShareIntentMedia( "Game Result", "My score: " + score + "m", texture );
	}
	#endregion
}
