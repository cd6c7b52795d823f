/*
 * Picks sprites for a scrolling background of panels and a layer of background objects, drawing on
 * up to three sprite sets in a stage order shuffled per run. InitBackgroundManager resets the
 * counters, shuffles that order, then initializes every BackgroundRepeater under BackgroundGroup
 * and every BackgroundObjectRepeater under BackgroundObjectGroup. BackgroundObjectRepeater calls
 * back into GetBackgroundObjectSprite for each new sprite, while GetBackgroundSprite hands out
 * panel sprites one per call. Start must run before InitBackgroundManager, because it allocates
 * StageOrderList.
 */
using System;
using UnityEngine;


public class BackgroundManager : CSingletonMonobehaviour<BackgroundManager>
{
	// Background.
	[Header("Background")]
	public Transform BackgroundGroup;
	public Sprite[] BackgroundSpriteList1;
	public Sprite[] BackgroundSpriteList2;
	public Sprite[] BackgroundSpriteList3;

	// Background objects.
	[Header("BackgroundObject")]
	public Transform BackgroundObjectGroup;
	public Sprite[] BackgroundObjectSpriteList1;
	public Sprite[] BackgroundObjectSpriteList2;
	public Sprite[] BackgroundObjectSpriteList3;

	public float BackgroundSpeed = 1.0f;
	public float BackgroundObjectSpeed = 2.0f;

	[HideInInspector]
	public int BackgroundStageIndex;
	[HideInInspector]
	public int BackgroundSpriteIndex;
	[HideInInspector]
	public int BackgroundObjectSpriteIndex;

	[HideInInspector]
	public int BackgroundSpriteCount = 5;
	[HideInInspector]
	public float BackgroundSpriteWidth;

	private int[] StageOrderList;


	void Start ()
	{
		// StageMax is read once here, so the array length stays fixed afterwards.
		StageOrderList = new int[CSingletonMonobehaviour<GameManager>.Instance.StageMax];
	}

	/// <summary>
	/// Fills StageOrderList with 0 to StageMax-1, then StageMax times swaps a random entry with the
	/// last slot. With StageMax 3, order 0,1,2 and picks 0 then 1 then 1 gives 2,0,1 then 2,1,0
	/// twice.
	/// </summary>
	void RandomStageOrder()
	{
		int temp = 0, i = 0, index = 0;
		
		for (i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.StageMax; i++) {
			StageOrderList [i] = i;
		}

		for (i = 0; i < CSingletonMonobehaviour<GameManager>.Instance.StageMax; i++) {
			index = UnityEngine.Random.Range (0, CSingletonMonobehaviour<GameManager>.Instance.StageMax);
			temp = StageOrderList [index];
			StageOrderList [index] = StageOrderList [StageOrderList.Length - 1];
			StageOrderList [StageOrderList.Length - 1] = temp;
		}
	}

	public void InitBackgroundManager()
	{
		BackgroundStageIndex = 0;
		// Starts at -1 because GetBackgroundSprite increments before reading, so the first call
		// gets panel 0.
		BackgroundSpriteIndex = -1;
		BackgroundSpriteCount = 0;
		BackgroundObjectSpriteIndex = 0;

		// Randomly arrange background.
		RandomStageOrder();

		InitBackgrounds ();

		InitBackgroundObjects ();

		// Aligns the manager horizontally with the game's offset object.
		this.transform.localPosition = new Vector3 (CSingletonMonobehaviour<GameManager>.Instance.OffsetObject.transform.localPosition.x, 0, 0);
	}


	void InitBackgrounds()
	{
		if (BackgroundGroup != null) {
			SpriteRenderer[] spriteRendereds = BackgroundGroup.GetComponentsInChildren<SpriteRenderer> ();

			if (spriteRendereds.Length > 0) {
				BackgroundSpriteCount = spriteRendereds.Length;
				// Width is taken from the first renderer only, including its local x scale.
				BackgroundSpriteWidth = spriteRendereds [0].sprite.bounds.size.x * spriteRendereds [0].gameObject.transform.localScale.x;

				for (int i = 0; i < BackgroundSpriteCount; i++) {
					spriteRendereds [i].gameObject.GetComponent<BackgroundRepeater> ().InitBackgroundRepeater ();
				}
			}
		}
	}


	void InitBackgroundObjects()
	{
		if (BackgroundObjectGroup != null) {
			BackgroundObjectRepeater[] objectRepeaters = BackgroundObjectGroup.GetComponentsInChildren<BackgroundObjectRepeater> ();
			int count = objectRepeaters.Length;

			if (count > 0) {
				for (int i = 0; i < count; i++) {
					objectRepeaters [i].InitBackgroundObjectRepeater ();
				}
			}
		}
	}

	public Sprite GetBackgroundSprite()
	{
		Sprite sprite = null;

		// Increments before reading. With 5 panels the sequence is 0 to 4 of one stage, then 0 of
		// the next stage. Each stage list needs at least BackgroundSpriteCount entries.
		BackgroundSpriteIndex++;
		if (BackgroundSpriteIndex >= BackgroundSpriteCount) {
			BackgroundSpriteIndex = 0;
			BackgroundStageIndex++;

			if (BackgroundStageIndex >= CSingletonMonobehaviour<GameManager>.Instance.StageMax) {
				BackgroundStageIndex = 0;
			}
		}

		// Stage order values other than 0 to 2 match no case and return null.
		switch (StageOrderList [BackgroundStageIndex]) {
		case 0:
			sprite = BackgroundSpriteList1 [BackgroundSpriteIndex];
			break;
		case 1:
			sprite = BackgroundSpriteList2 [BackgroundSpriteIndex];
			break;
		case 2:
			sprite = BackgroundSpriteList3 [BackgroundSpriteIndex];
			break;
		}
		return sprite;
	}

	/// <summary>
	/// Uses the game's StageIndex, not BackgroundStageIndex, to choose the stage.
	/// </summary>
	public Sprite GetBackgroundObjectSprite()
	{
		Sprite sprite = null;

		switch(StageOrderList[CSingletonMonobehaviour<GameManager>.Instance.StageIndex])
		{
			case 0:
				// Wraps to 0 before reading, then increments after. A list of 3 gives 0,1,2,0
				// across calls.
				if(BackgroundObjectSpriteIndex >= BackgroundObjectSpriteList1.Length)
					BackgroundObjectSpriteIndex = 0;
				sprite = BackgroundObjectSpriteList1[BackgroundObjectSpriteIndex];
				break;
			case 1:
				if(BackgroundObjectSpriteIndex >= BackgroundObjectSpriteList2.Length)
					BackgroundObjectSpriteIndex = 0;
				sprite = BackgroundObjectSpriteList2[BackgroundObjectSpriteIndex];
				break;
			case 2:
				if(BackgroundObjectSpriteIndex >= BackgroundObjectSpriteList3.Length)
					BackgroundObjectSpriteIndex = 0;
				sprite = BackgroundObjectSpriteList3[BackgroundObjectSpriteIndex];
				break;
		}
		BackgroundObjectSpriteIndex++;

		return sprite;
	}
}
