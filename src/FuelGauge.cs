/*
 * Shows remaining fuel as a slider fraction whose sprite takes one of three colors by band, and
 * blinks an alert object with a warning sound when fuel enters the lowest band. InitFuel resets
 * the gauge to full. UpdateFuelGauge reads remaining and maximum fuel from GameManager, but only
 * in the ready or playing state. IsAlert is shared between calls so that the blink and sound start
 * only on entry to the low band, and the two upper bands clear it again.
 */
using UnityEngine;
using System.Collections;

public class FuelGauge : MonoBehaviour 
{
	public UISlider FuelGaugeBar = null;
	public UISprite FuelGaugeSprite = null;
	public GameObject FuelGuageAlertObject = null;
	public Color[] FuelGaugeColors;

	private bool IsAlert = false;

	private void Start ()
	{
	}
	
	public void InitFuel()
	{
		if(FuelGaugeBar != null)
		{
			// Resets to a full bar in the first color. IsAlert is cleared below so that the next
			// drop into the lowest band triggers the alert again.
			FuelGaugeSprite.color = FuelGaugeColors[0];
			FuelGaugeBar.value = 1.0f;
		}

		if(FuelGuageAlertObject != null)
		{
			FuelGuageAlertObject.SetActive(false);
		}

		UIManager.Instance.UpdateFuelCount(); 

		IsAlert = false;
	}
	
	public void UpdateFuelGauge(bool IsIncrease)
	{
		if(GameManager.Instance.gameState != GameState.GameState_GamePlaying
			&& GameManager.Instance.gameState != GameState.GameState_GameReady)
		{
			// Outside the ready and playing states, neither the counter nor the gauge changes.
			return;
		}

		UIManager.Instance.UpdateFuelCount(); 

		if(FuelGaugeBar != null)
		{
			// The fraction of fuel left: 3 of 10 gives 0.3. With a step list of {1.0, 0.5, 0.2},
			// that lies in (0.2, 0.5] and takes the second color. Any value outside the first two
			// bands gets the third color.
			float value = GameManager.Instance.RemainedFuelCount/(float)GameManager.Instance.FuelMaxCount;

			if(FuelGaugeSprite != null)
			{
				
				if(value <= GameManager.Instance.FuelGaugeStepRateList[0] && value > GameManager.Instance.FuelGaugeStepRateList[1])
				{
					FuelGaugeSprite.color = FuelGaugeColors[0];
					IsAlert = false;

					if(FuelGuageAlertObject != null && !FuelGuageAlertObject.activeSelf)
					{
						StopCoroutine("Alert");
					}

					DRADAFEN_SoundManager.Instance.StopSE();
				}
				else if(value <= GameManager.Instance.FuelGaugeStepRateList[1] && value > GameManager.Instance.FuelGaugeStepRateList[2])
				{
					FuelGaugeSprite.color = FuelGaugeColors[1];
					IsAlert = false;

					if(FuelGuageAlertObject != null && !FuelGuageAlertObject.activeSelf)
					{
						StopCoroutine("Alert");
					}

					DRADAFEN_SoundManager.Instance.StopSE();
				}
				else
				{
					FuelGaugeSprite.color = FuelGaugeColors[2];

					// IsAlert stays set while fuel remains low, so repeated updates do not restart
					// the blink or replay the sound.
					if(!IsAlert)
					{
						IsAlert = true;

						if(FuelGuageAlertObject != null && !FuelGuageAlertObject.activeSelf)
						{
							StartCoroutine("Alert");
						}
						DRADAFEN_SoundManager.Instance.PlaySE("FX_Alert");
					}
					else
					{
						StopCoroutine(Alert());
					}
				}
			}

			FuelGaugeBar.value = value;
		}
	}

	/// <summary>
	/// Toggles the alert object 20 times at 0.1 s intervals, about two seconds of blinking, and
	/// then leaves it hidden. It is started by name so that StopCoroutine("Alert") refers to it.
	/// </summary>
	IEnumerator Alert()
	{
		int count = 20;
		while(count > 0)
		{
			count--;
			if(FuelGuageAlertObject.activeSelf)
			{
				FuelGuageAlertObject.SetActive(false);
			}
			else
			{
				FuelGuageAlertObject.SetActive(true);
			}
			yield return new WaitForSeconds(0.1f);
		}

		FuelGuageAlertObject.SetActive(false);
	}
	
	/// <summary>
	/// Each frame, moves the slider part way between its current value and targetVal by a
	/// Time.deltaTime factor, clamped to 0..1. It exits once the slider reaches or passes the
	/// target in the requested direction.
	/// </summary>
	IEnumerator UpdateDynamicGauge(float targetVal, bool IsIncrease)
	{
		float currentVal = FuelGaugeBar.value;
		float changeVal = 0.0f;

		while(true)
		{
			currentVal = FuelGaugeBar.value;

			if(IsIncrease)
			{
				changeVal = Mathf.Lerp(currentVal, targetVal, Time.deltaTime);
				if(changeVal > 1)
				{
					changeVal = 1.0f;
				}
				FuelGaugeBar.value = changeVal;
				
				if(FuelGaugeBar.value >= targetVal)
				{
					break;
				}
			}
			else
			{
				changeVal = Mathf.Lerp(targetVal, currentVal, Time.deltaTime);
				if(changeVal < 0)
				{
					changeVal = 0.0f;
				}
				FuelGaugeBar.value = changeVal;
				
				if(FuelGaugeBar.value <= targetVal)
				{
					break;
				}
				
			}

			yield return 0;
		}
	}
}
