/*
 * Updates on-screen labels and toggles overlay objects held in public fields; every method checks
 * its target for null first, so an unassigned reference is skipped instead of throwing. Obstacle
 * and fuel counts are read from the GameManager singleton at call time, while velocity arrives as
 * an argument. InitUI sets starting visibility: the debug panel follows the Dev1Framework debug
 * flag and the press-any-key prompt is hidden.
 */
using UnityEngine;

public class UIManager : CSingletonMonobehaviour<UIManager> 
{
	public UILabel VelocityLabel;
	public UILabel ObstacleCntLabel;
	public UILabel FuelCountLabel;
	public FuelGauge FuelGaugeObject;

	public GameObject DebugUIObject;
	public GameObject DisplayCrackObject;
	public GameObject PressAnyKeyObject;
	// Use this for initialization
	void Start ()
	{
	}

	public void InitUI()
	{
		if( DebugUIObject != null )
		{
			DebugUIObject.SetActive(CSingletonMonobehaviour<Dev1Framework>.Instance.IsDebugMode);
		}

		if( PressAnyKeyObject != null )
		{
			PressAnyKeyObject.SetActive( false );
		}
	}

	public void UpdateObstacleCnt()
	{
		if( ObstacleCntLabel != null )
		{
			ObstacleCntLabel.text = "CreatedObstacleCnt " + CSingletonMonobehaviour<GameManager>.Instance.MovedObstacleCount;
		}
	}

	public void UpdateVelocity( float y )
	{
		if( VelocityLabel != null )
		{
			// Concatenation uses the float's default ToString, so 3.5 shows as "Velocity 3.5".
			VelocityLabel.text = "Velocity " + y;
		}
	}

	public void UpdateFuelCount()
	{
		if( FuelCountLabel != null )
		{
			FuelCountLabel.text = CSingletonMonobehaviour<GameManager>.Instance.RemainedFuelCount.ToString();
		}
	}

	public void ShowDisplayCrack( bool IsShow )
	{
		if( DisplayCrackObject != null )
		{
			DisplayCrackObject.SetActive( IsShow );
		}
	}

	public void ShowPressAnyKey( bool IsShow )
	{
		if( PressAnyKeyObject != null )
		{
			PressAnyKeyObject.SetActive( IsShow );
		}
	}
}
