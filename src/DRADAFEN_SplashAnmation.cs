/*
 * Plays a splash screen. StartSplash waits prevPendingTime, fades the sprite's alpha to 1 over
 * fadeinTime and waits fadeinTime again. It then sets the Animator bool IsPlay and waits until
 * AnimationEnd is called before raising the static OnActionSplashEnd event. With the default
 * timings, IsPlay is set two seconds after StartSplash.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_SplashAnmation : MonoBehaviour {
	
	public delegate void ActionSplashEnd();
	public static ActionSplashEnd OnActionSplashEnd;
	
	public float	prevPendingTime = 1f;
	public float	fadeinTime = 1f;
	public float	waitPendingTime = 1f;
	public float	fadeoutTime = 1f;
	public float	NextPendingTime = 1f;
	
	private bool IsAnimationEnd;
	private UI2DSprite	Spash2DSprite;
	private Animator	SplashAnimator;

	// Start Awake()
	private void Awake() {
		Spash2DSprite = GetComponent<UI2DSprite>();
		if( Spash2DSprite != null ) {
			// Starts fully transparent so nothing shows before the fade-in.
			Spash2DSprite.alpha = 0f;
		}
		
		SplashAnimator = GetComponent<Animator>();
	}

	public void StartSplash() {
		IsAnimationEnd = false;
		StartCoroutine( SplashAnimation() );
	}
	
	
	
    /// <summary>
    /// Splash 화면 에니메이션
    /// </summary>
    IEnumerator SplashAnimation() {
		yield return StartCoroutine( FadeInAnimation() );		
		yield return new WaitForSeconds( fadeinTime );
		yield return StartCoroutine( PendingAnimationEnd() );		
	}
	
    /// <summary>
    /// 에니메이션 종료까지 대기
    /// </summary>
	IEnumerator PendingAnimationEnd() {
		if( SplashAnimator != null ) {
			SplashAnimator.SetBool( "IsPlay", true );
		}
		
		// Polls each frame; if AnimationEnd is never called, OnActionSplashEnd never fires.
		while( false == IsAnimationEnd ) {
			yield return 0;	
		}	
		
		// The event is static, so its handlers are shared by every splash object.
		if( OnActionSplashEnd != null )
			OnActionSplashEnd();
	} 
	
    /// <summary>
    /// Fadein
    /// </summary>
	IEnumerator FadeInAnimation() {
		yield return new WaitForSeconds( prevPendingTime );
		TweenAlpha.Begin( gameObject, fadeinTime, 1f );
	} 
	
    /// <summary>
    /// Fadeout
    /// </summary>
	IEnumerator FadeOutAnimation() {
		TweenAlpha.Begin( gameObject, fadeoutTime, 0f );		
		yield return new WaitForSeconds( fadeoutTime + NextPendingTime );
	} 
	
	public void AnimationEnd() {
		IsAnimationEnd = true;
	}
}
