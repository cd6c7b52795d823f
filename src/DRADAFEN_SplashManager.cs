using UnityEngine;

/// <summary>
/// Plays the splash, then loads the game level, whose load moves the framework on to the title.
/// </summary>
public class DRADAFEN_SplashManager : CSingletonMonobehaviour<DRADAFEN_SplashManager> {
	#region PUBLIC_VARIABLE
	public DRADAFEN_SplashAnmation SplashAnimation;
	#endregion

	#region PUBLIC_FUNCTION
	public void StartSplash() {
		DRADAFEN_SplashAnmation.OnActionSplashEnd += OnSplashEnd;
		if( SplashAnimation != null )
			SplashAnimation.StartSplash();
	}
	#endregion

	#region PRIVATE_FUNCTION
	void OnSplashEnd() {
		DRADAFEN_SplashAnmation.OnActionSplashEnd -= OnSplashEnd;
		Application.LoadLevel( 1 );
	}
	#endregion
}
