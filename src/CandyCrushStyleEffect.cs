/*
 * Pulses the object's scale: width swells up to 8% and height dips up to 1.5%, and the phase
 * advances twice as fast while the sine is positive.
 */
using UnityEngine;

public class CandyCrushStyleEffect : MonoBehaviour 
{
	private float counter = 0;
	private float time = 0.4f;

	void Update ()
	{
		counter += Time.deltaTime * time;
		float sine = Mathf.Sin(counter * 10);
		
		
		if(sine > 0)
		{
			time = 0.8f;
		}
		else
		{
			time = 0.4f;
		}
		
		transform.localScale = new Vector3(((sine + 1)/2 * 0.08f) + 1, 1 + (((Mathf.Cos(counter * 10)+ 1)/2) * -0.015f), 1);
		if (counter > 10 * Mathf.PI)
		{
			counter = 0;
		}
	}
}
