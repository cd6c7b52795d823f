/*
 * Animates a loading label through Loading with zero to three dots, one step every half second,
 * for as long as the object stays active.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_LoginUI : MonoBehaviour 
{
	public UILabel LoadingLabel;
	private int mIndex;
	
	private string[] mStrList = 
	{
		"Loading",
		"Loading.",
		"Loading..",
		"Loading...",
	};

	void Start () 
	{
		mIndex = 0;

		StartCoroutine(LoadingAnimation());
	}

	IEnumerator LoadingAnimation()
	{
		while(true)
		{
			if (LoadingLabel != null)
			{
				LoadingLabel.text = mStrList[mIndex];
			}
			
			mIndex ++;
			if (mStrList.Length <= mIndex)
			{
				mIndex = 0;
			}
			
			yield return new WaitForSeconds(0.5f);
		}
	}
}
