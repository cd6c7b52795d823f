using UnityEngine;


/// <summary>
/// Moves a background object to the left and wraps it back with the next sprite.
/// </summary>
public class BackgroundObjectRepeater : MonoBehaviour
{
	private SpriteRenderer mSpriteRenderer;

	private Vector3 mFirstPos;
	private float mSpriteWidth;

	void Awake()
	{
		// Pixels per world unit. Example: 800 px high with orthographicSize 5 gives 80.
		float pixelsPerUnit = Screen.height * 0.5f / Camera.main.orthographicSize;

		// Object positioning.
		mFirstPos = new Vector3 (Screen.width / pixelsPerUnit * 1.1f, transform.localPosition.y, 0);

		// Get the sprite renderer.
		mSpriteRenderer = gameObject.GetComponent<SpriteRenderer> ();

		if (mSpriteRenderer != null) {
			// Measured once with the starting sprite; stays 0 without a renderer.
			mSpriteWidth = mSpriteRenderer.bounds.size.x;
		}
	}

	/// <summary>
	/// Initializes the background object repeater.
	/// </summary>
	public void InitBackgroundObjectRepeater()
	{
		transform.position = mFirstPos;

		// Each call takes the next sprite from the manager and advances its shared index.
		UpdateBackgroundObject ();
	}

	/// <summary>
	/// Moves the background object back to its start position and updates it.
	/// </summary>
	public void RepeatBackgroundObject()
	{
		transform.position = mFirstPos;

		UpdateBackgroundObject ();
	}

	/// <summary>
	/// Updates the background object.
	/// </summary>
	public void UpdateBackgroundObject()
	{
		if(mSpriteRenderer != null)
		{
			Sprite sprite = CSingletonMonobehaviour<BackgroundManager>.Instance.GetBackgroundObjectSprite();

			// Update the Sprite.
			if (sprite != null) {
				mSpriteRenderer.sprite = sprite;
			}
		}
	}

	void FixedUpdate ()
	{
		// Processing while the game is in progress.
		if (CSingletonMonobehaviour<GameManager>.Instance.gameState == GameState.GameState_GamePlaying) {
			// Moving the background object.
			transform.position += Time.deltaTime * Vector3.left * CSingletonMonobehaviour<BackgroundManager>.Instance.BackgroundObjectSpeed;

			// Iterate background objects.
			if(CSingletonMonobehaviour<GameManager>.Instance.OffsetObject.position.x + Vector3.left.x * mSpriteWidth * 2 > transform.position.x)
				RepeatBackgroundObject();
		}
	}
}
