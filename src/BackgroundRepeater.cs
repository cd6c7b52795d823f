/*
 * Scrolls a background tile left during play, jumps it right past the other tiles once it is far
 * enough left, and takes a fresh sprite from the background manager on each jump and on init.
 */
using UnityEngine;

public class BackgroundRepeater : MonoBehaviour
{
	SpriteRenderer mSpriteRenderer;

	Vector3 mFirstPos;
	int mBackgroundIndex;

	void Awake()
	{
		mFirstPos = transform.position;		
		mSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	public void InitBackgroundRepeater ()
	{
		transform.position = mFirstPos;
		UpdateBackground();
	}

	public void RepeatBackground () 
	{
		transform.position += new Vector3(BackgroundManager.Instance.BackgroundSpriteWidth * BackgroundManager.Instance.BackgroundSpriteCount, 0, 0);
		UpdateBackground();
	}

	public void UpdateBackground()
	{
		if(mSpriteRenderer != null)
		{
			mSpriteRenderer.sprite = BackgroundManager.Instance.GetBackgroundSprite();
		}
	}

	void FixedUpdate()
	{
		if(GameManager.Instance.gameState == GameState.GameState_GamePlaying)
		{
			transform.position += Time.deltaTime * Vector3.left * BackgroundManager.Instance.BackgroundSpeed;
			// Vector3.left.x is -1, so a tile repeats once its x drops below -1.5 sprite widths;
			// with width 10 that is x < -15.
			if(Vector3.left.x * (BackgroundManager.Instance.BackgroundSpriteWidth * 1.5f) > transform.position.x)
			{
				RepeatBackground();
			}
		}
	}
}
