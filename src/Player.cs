/*
 * Player craft whose behaviour follows GameManager's game state. In the ready state, a click sets
 * IsIntro, and the next physics step launches the intro and moves to GameStart. Touching the
 * PlayerSpawnPos trigger ends the intro and enters GamePlaying. During play, Update reads the
 * mouse and sets a momentum request, which FixedUpdate consumes by applying an upward impulse,
 * spending fuel, clamping vertical speed and toggling booster effects. Trigger contacts during
 * play collect fuel or end the game.
 */
using System.Collections;
using UnityEngine;

public class Player : MonoBehaviour 
{
	#region Variables
	public SpriteRenderer TopSpriteRenderer = null;
	public SpriteRenderer BottomSpriteRenderer = null;
	public GameObject BoostObject = null;
	public GameObject BoosterSpawnPosition = null;
	public GameObject BoosterPrefab = null;
	public ChargeAura ChargeAuraScript = null;
	public Transform InitPos = null;
	public Transform StartSpawnPos = null;
	public Transform SpawnPos = null;
	
	public bool IsIntro = false;
	[HideInInspector]
	public bool IsCollideTopObstacle = false;

	private Rigidbody2D mMyRigidBody2D = null;
	private float mCurrentUsingMomentumHoldTime = 0.0f;
	private bool mIsTouchPressed = false;
	private bool mIsUseMomentum = false;
	
	/// <summary>
	/// Captured in Awake so that SetMovable can restore gravity after freezing the body with zero
	/// gravity.
	/// </summary>
	private float mInitGravityScale = 0.0f;
	
	private float mRotateZ = 0.0f;
	#endregion

	#region Inits
	/// <summary>
	/// Init this instance.
	/// </summary>
	void Awake()
	{
		mMyRigidBody2D = GetComponent<Rigidbody2D>();
		mInitGravityScale = mMyRigidBody2D.gravityScale;
		IsCollideTopObstacle = false;
		// Starts the player frozen at StartSpawnPos until the intro.
		InitPlayer();
	}
	
	/// <summary>
	/// Inits the player.
	/// </summary>
	/// <param name="IsContinue">If set to <c>true</c> is continue.</param>
	public void InitPlayer(bool IsContinue = false)
	{
		// A continue respawns at SpawnPos, and a fresh start uses StartSpawnPos.
		if(!IsContinue)
		{
			transform.position = StartSpawnPos.position;
		}
		else
		{
			transform.position = SpawnPos.position;
		}
		
		transform.localRotation = Quaternion.Euler(Vector3.zero);
		mCurrentUsingMomentumHoldTime = 0.0f;
		mRotateZ = 0.0f;
		
		IsIntro = false;
		// Zero velocity and gravity keep the player hanging in place until movement is enabled
		// again.
		SetMovable(false);
	}
	#endregion

	#region Common
	/// <summary>
	/// Explosions the player.
	/// </summary>
	public void ExplosionPlayer()
	{
		SetMovable(false);
		SetVisable(false);
		
		// The player is frozen and hidden while it is moved to InitPos, then shown again there.
		transform.position = InitPos.position;
		
		SetVisable(true);
	}
	
	/// <summary>
	/// Sets the visable.
	/// </summary>
	/// <param name="IsVisible">If set to <c>true</c> is visible.</param>
	public void SetVisable(bool IsVisible)
	{
		TopSpriteRenderer.enabled = IsVisible;
		BottomSpriteRenderer.enabled = IsVisible;
	}
	#endregion
	
	#region Intro
	/// <summary>
	/// Plaies the intro animation.
	/// </summary>
	public void PlayIntroAnimation()
	{
		IsIntro = false;
		SetMovable(true);
		
		// AddForce with the default force mode acts over this single physics step.
		mMyRigidBody2D.AddForce( new Vector2(50.0f, 200.0f) );

		GameManager.Instance.ProcessGameState(GameState.GameState_GameStart);
	}

	/// <summary>
	/// Intros the animation end.
	/// </summary>
	void IntroAnimationEnd()
	{
		SetMovable(true);
		GameManager.Instance.ProcessGameState(GameState.GameState_GamePlaying);
	}
	#endregion
	
	#region Outro
	/// <summary>
	/// Plaies the death animation.
	/// </summary>
	public void PlayDeathAnimation()
	{
		// Invoked by name after 2 seconds.
		Invoke("DeathAnimationEnd", 2.0f);
	}
	
	/// <summary>
	/// Deaths the animation end.
	/// </summary>
	void DeathAnimationEnd()
	{
		GameManager.Instance.ProcessGameState(GameState.GameState_GameEnd);
	}
	#endregion
	
	#region Controls
	/// <summary>
	/// Sets the movable.
	/// </summary>
	/// <param name="isMoveable">If set to <c>true</c> is moveable.</param>
	public void SetMovable(bool isMoveable)
	{
		// Both branches drop any held press and stop the body. Only the movable branch restores
		// the original gravity.
		mIsTouchPressed = false;
		mMyRigidBody2D.velocity = Vector3.zero;
		
		if(isMoveable)
		{
			mMyRigidBody2D.gravityScale = mInitGravityScale;
		}
		else
		{
			mMyRigidBody2D.gravityScale = 0.0f;
		}
	}
	
	/// <summary>
	/// Inputs the by key.
	/// </summary>
	void InputByKey()
	{
		// Input is read in Update because GetMouseButtonDown is true for one frame only, and the
		// flag carries the request to FixedUpdate. UseMomentum resets the hold timer, so holding
		// repeats the impulse. With a 0.2 s hold time, a 0.5 s hold gives the press impulse plus
		// two more, at about 0.2 s and 0.4 s.
		if(!mIsTouchPressed && Input.GetMouseButtonDown(0))
		{
			mIsTouchPressed = true;
			mIsUseMomentum = true;
		}
		else if(mIsTouchPressed && Input.GetMouseButton(0))
		{
			// With no fuel, holding adds nothing. A new press still requests an impulse, which
			// UseMomentum then scales down.
			if(GameManager.Instance.RemainedFuelCount <= 0)
			{
				return;
			}

			mCurrentUsingMomentumHoldTime += Time.deltaTime;

			if(mCurrentUsingMomentumHoldTime >= GameManager.Instance.UsingMomentumHoldTime)
			{
				mIsUseMomentum = true; 
			}
		}
		else
		{
			mIsTouchPressed = false;
			
			mCurrentUsingMomentumHoldTime = 0.0f;
		}
	}
	
	/// <summary>
	/// Inputs the by touch.
	/// </summary>
	void InputByTouch()
	{
	}

	/// <summary>
	/// Uses the momentum.
	/// </summary>
	void UseMomentum()
	{
		mIsUseMomentum = false;
		
		mCurrentUsingMomentumHoldTime = 0.0f;

		// Vector2 is a struct, so scaling vec.y below leaves GameManager's MomentumSpeed
		// unchanged.
		Vector2 vec = GameManager.Instance.MomentumSpeed;

		if(GameManager.Instance.RemainedFuelCount <= 0)
		{
			vec.y = vec.y * GameManager.Instance.MomentumRateWhenNotFuel;
		}

		mMyRigidBody2D.AddForce(vec, ForceMode2D.Impulse);

		if( GameManager.Instance.IsInifiniteFuelMode == false)
		{
			// Each impulse costs one fuel unless infinite fuel mode is on.
			GameManager.Instance.DecreaseFuel(1);
		}
	}
	#endregion
	
	#region Unity Update Event Functions
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		if( GameManager.Instance.gameState == GameState.GameState_GameReady )
		{
			// Player intro start!
			if(Input.GetMouseButtonDown(0))
			{
				UIManager.Instance.ShowPressAnyKey(false);
				
				IsIntro = true;
			}
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GameStart )
		{
			// progress introduce animation
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GamePlaying )
		{
			// In-game control
			InputByKey();
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GameEnd ) 
		{
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GameOver )
		{
		}

	}

	/// <summary>
	/// Fixeds the update.
	/// </summary>
	void FixedUpdate()
	{
		if( GameManager.Instance.gameState == GameState.GameState_GameReady )
		{
			if(IsIntro)
			{
				PlayIntroAnimation();
			}
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GameStart )
		{
			// progress introduce animation
			CheckBoost();
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GamePlaying )
		{
			// In-game control
			if( mIsUseMomentum )
			{
				UseMomentum();
			}
			
			if(mMyRigidBody2D != null)
			{
				if(mMyRigidBody2D.velocity.y < 0)
				{
					transform.localRotation = Quaternion.Euler(Vector3.zero);
				}
				
				// The whole velocity, x included, is replaced by the cap vector. With a cap of (0,
				// 5), an upward speed of 7 becomes (0, 5). Falling is capped the same way.
				if(mMyRigidBody2D.velocity.y > GameManager.Instance.MomentumSpeedMaxValue.y)
				{
					mMyRigidBody2D.velocity = GameManager.Instance.MomentumSpeedMaxValue;
				}
				
				if(mMyRigidBody2D.velocity.y < GameManager.Instance.FallingSpeedMaxValue.y)
				{
					mMyRigidBody2D.velocity = GameManager.Instance.FallingSpeedMaxValue;
				}

				CheckBoost();

				UIManager.Instance.UpdateVelocity(mMyRigidBody2D.velocity.y);
			}
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GameEnd ) 
		{
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GameOver )
		{
		}
	}

	void CheckBoost()
	{
		// While rising, the booster visuals show. BoosterSpawnPosition's active state marks an
		// ongoing ascent, so the ignition sound and CreateBooster start only once per ascent and
		// stop when rising ends. mRotateZ is 0 on every path, so each call tweens rotation back to
		// level over 2 s.
		mRotateZ = 0.0f;
		if(mMyRigidBody2D != null)
		{
			if(mMyRigidBody2D.velocity.y > 0)
			{
				if(!BoostObject.activeSelf)
				{
					BoostObject.SetActive(true);
				}

				if(!BoosterSpawnPosition.activeSelf)
				{
					BoosterSpawnPosition.SetActive(true);
					StartCoroutine("CreateBooster");

					DRADAFEN_SoundManager.Instance.PlaySE("FX_Ignition");

					mRotateZ = 0.0f;
				}
			}
			else 
			{
				if(BoostObject.activeSelf)
				{
					BoostObject.SetActive(false);
				}
				
				if(BoosterSpawnPosition.activeSelf)
				{
					StopCoroutine("CreateBooster");
					BoosterSpawnPosition.SetActive(false);
					
				}

				mRotateZ = 0.0f;
			}

			iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, 0, mRotateZ) , "islocal", true, "time", 2.0f));
		}
	}

	void PlayChargeAuraAnimation()
	{
		if(ChargeAuraScript != null)
		{
			ChargeAuraScript.gameObject.SetActive(true);
		}
	}
	
	IEnumerator CreateBooster()
	{
		yield return null;
		
		// Spawns 4 to 7 particles, since the integer maximum is exclusive. The interval index is 4
		// or 5, so particles come every 0.05 or 0.06 s.
		int rndCnt = Random.Range(4, 8);
		float[] fRandInterval = { 0.0f, 0.005f, 0.01f, 0.04f, 0.05f ,0.06f};
		int nRandIntervalIndex = Random.Range(4, fRandInterval.Length);
		
		for(int i = 0; i < rndCnt; ++i)
		{
			yield return new WaitForSeconds(fRandInterval[nRandIntervalIndex]);
			
			GameObject boosterObject = CSingletonMonobehaviour<ObjectPoolManager>.Instance.SpawnPoolObject();
			
			if(boosterObject != null)
			{
				boosterObject.transform.position = BoosterSpawnPosition.transform.position;
				boosterObject.transform.rotation = transform.rotation;
				Rigidbody boosterRigidBody = boosterObject.GetComponent<Rigidbody>();
				// Clears velocity left from an earlier use before setting the leftward drift.
				// RemoveBooster returns each particle to the pool when its animation finishes.
				boosterRigidBody.velocity = Vector3.zero;
				boosterRigidBody.angularVelocity = Vector3.zero;
				
				boosterRigidBody.velocity = new Vector3(-5.0f, 0, 0);
				
				boosterObject.SetActive(true);
			}
		}
		
	}
	#endregion
	
	#region Collision event functions
	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="coll">Coll.</param>
	void OnTriggerEnter2D(Collider2D coll)
	{
		// Introduce control
		if( GameManager.Instance.gameState == GameState.GameState_GameStart )
		{
			if(coll.gameObject.CompareTag("PlayerSpawnPos"))
			{
				// Reaching the spawn marker during the intro stops the player and starts play.
				mMyRigidBody2D.velocity = Vector3.zero;

				IntroAnimationEnd();
			}
		}
		else if( GameManager.Instance.gameState == GameState.GameState_GamePlaying )
		{
			if(coll.gameObject.CompareTag("Fuel"))
			{
				GameManager.Instance.IncreaseFuel(GameManager.Instance.GetFuelCount);
				DRADAFEN_SoundManager.Instance.PlaySE("FX_Obtain");
				DRADAFEN_AchievementManager.Instance.IncreaseAchievement(1, ACHIEVEMENT_TYPE.ACCUM_OBJECT);
				PlayChargeAuraAnimation();
			}
			else if(coll.gameObject.CompareTag("TopObstacle")
					|| coll.gameObject.CompareTag("BottomObstacle") 
					|| coll.gameObject.CompareTag("Wall"))
			{
				// Records whether a top obstacle was hit. A wall hit leaves the flag as it was.
				// Any of the three tags ends the game unless god mode is on.
				if(coll.gameObject.CompareTag("TopObstacle"))
				{
					IsCollideTopObstacle = true;
				}
				else if(coll.gameObject.CompareTag("BottomObstacle"))
				{
					IsCollideTopObstacle = false;
				}
				else if(coll.gameObject.CompareTag("Wall"))
				{
				}

				if(!GameManager.Instance.IsGodMode)
				{
					GameManager.Instance.GameEnd();
				}
			}
		}
	}
	#endregion
}
