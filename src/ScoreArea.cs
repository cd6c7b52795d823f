using UnityEngine;

public class ScoreArea : MonoBehaviour 
{
	private BoxCollider2D mBoxCollider2D = null;
	
	/// <summary>
	/// Awakes this instance.
	/// </summary>
	void Awake()
	{
		mBoxCollider2D = gameObject.GetComponent<BoxCollider2D>();
		SetEnableScoreArea(true);
	}
	
	/// <summary>
	/// Sets the index of the score area.
	/// </summary>
	/// <param name="val">Value.</param>
	public void SetScoreArea(int val, int offset)
	{
		// The vertical position is half the bottom-minus-top index difference.
		transform.localPosition = new Vector3(0, offset * 0.5f, 0);
		
		if( mBoxCollider2D != null )
		{
			// val indexes ScoreAreaValues, so it must lie within that array.
			mBoxCollider2D.size = new Vector2(1.2f, ObstacleManager.Instance.ScoreAreaValues[val]);
		}
	}
	
	/// <summary>
	/// Sets the enable score area.
	/// </summary>
	/// <param name="IsEnable">If set to <c>true</c> is enable.</param>
	public void SetEnableScoreArea(bool IsEnable)
	{
		if( mBoxCollider2D != null )
		{
			mBoxCollider2D.enabled = IsEnable;
		}
	}
	
	#region Collision Event Functions
	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="coll">Coll.</param>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.CompareTag("Player"))
		{
			// Disabled on entry so one pass scores only once.
			SetEnableScoreArea(false);
			GameManager.Instance.PassedObstacle(1);
		}
	}
	
	/// <summary>
	/// Raises the trigger exit2 d event.
	/// </summary>
	/// <param name="coll">Coll.</param>
	void OnTriggerExit2D(Collider2D coll)
	{
		// Any collider leaving re-arms the trigger.
		SetEnableScoreArea(true);
	}

	/// <summary>
	/// Gets the collider size.
	/// </summary>
	/// <returns>The collider size.</returns>
	public Vector2 GetColliderSize()
	{
		if(mBoxCollider2D != null)
		{
			return mBoxCollider2D.size;
		}

		// Returns zero when there is no collider.
		return Vector2.zero;
	}
	#endregion 
}
