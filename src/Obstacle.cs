/*
 * Each obstacle is a column whose top and bottom sprites are picked by index from
 * ObstacleManager's lists, with box colliders sized to the sprites and a ScoreArea trigger in the
 * gap between them. While the game is playing, it scrolls left. Once it falls one sprite width
 * behind the offset object, it jumps to the end of the row and picks new indices by a random walk
 * from the previous column's indices, which are shared through ObstacleManager. It may then spawn
 * fuel or a cloud inside the gap. Awake must find the Top, Bottom and Area children before any
 * init call.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour 
{
	#region Variables
	public int ObstacleTopIndex = 0;
	public int ObstacleBottomIndex = 0;
	public int ScoreAreaIndex = 0;

	/// <summary>
	/// These keep the indices given to the three-argument InitObstacle, so that the one-argument
	/// reset restores that column shape.
	/// </summary>
	private int ObstacleTopInitIndex = 0;
	private int ObstacleBottomInitIndex = 0;

	private SpriteRenderer mObstacleTopSprite = null;
	private BoxCollider2D mObstacleTopCollider = null;
	private SpriteRenderer mObstacleBottomSprite = null;
	private BoxCollider2D mObstacleBottomCollider = null;
	private ScoreArea ScoreAreaObject = null;

	/// <summary>
	/// Scratch vector reused for each collider offset and size assignment.
	/// </summary>
	private Vector2 tempVector2 = new Vector2();
	#endregion

	#region Unity Event Functions
	void Awake()
	{
		Transform temp_transform;
		// Looks up a direct child by name. If the child is missing, its fields stay null and the
		// setters skip that part.
		temp_transform = gameObject.transform.Find("Top");

		if(temp_transform != null)
		{
			mObstacleTopSprite = temp_transform.gameObject.GetComponent<SpriteRenderer>();
			mObstacleTopCollider = temp_transform.gameObject.GetComponent<BoxCollider2D>();
		}

		temp_transform = gameObject.transform.Find("Bottom");
		if(temp_transform != null)
		{
			mObstacleBottomSprite = temp_transform.gameObject.GetComponent<SpriteRenderer>();
			mObstacleBottomCollider = temp_transform.gameObject.GetComponent<BoxCollider2D>();
		}

		temp_transform = gameObject.transform.Find("Area");
		if(temp_transform != null)
		{
			ScoreAreaObject = temp_transform.GetComponent<ScoreArea>();
		}
	}

	// Use this for initialization
	void Start () 
	{
	}

	void FixedUpdate () 
	{
		if(GameManager.Instance.gameState == GameState.GameState_GamePlaying )
		{
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so the column moves Speed
			// units per second.
			transform.position += Time.deltaTime * Vector3.left * ObstacleManager.Instance.Speed;

			// Fires when x < offsetX - SpriteWidth. With the offset object at 0 and a width of 2,
			// this happens once x drops below -2.
			if( GameManager.Instance.OffsetObject.position.x + Vector3.left.x * ObstacleManager.Instance.SpriteWidth > transform.position.x )
			{
				Reposition();
			}
		}	
	}
	#endregion

	#region Object Control Functions
	/// <summary>
	/// Inits the obstacle.
	/// </summary>
	/// <param name="IsEnableScoreArea">If set to <c>true</c> is enable score area.</param>
	public void InitObstacle(bool IsEnableScoreArea)
	{
		// Reported to GameManager on every init, the same way Reposition reports each move.
		GameManager.Instance.MovedObstacle(1);

		ObstacleTopIndex = ObstacleTopInitIndex;
		ObstacleBottomIndex = ObstacleBottomInitIndex;
		UpdateValuePosition();

		if( ScoreAreaObject != null )
		{
			ScoreAreaObject.SetEnableScoreArea(IsEnableScoreArea);
		}
	}

	public void InitObstacle(int TopIndex, int BottomIndex, bool IsEnableScoreArea)
	{
		ObstacleTopInitIndex = TopIndex;
		ObstacleBottomInitIndex = BottomIndex;
		InitObstacle(IsEnableScoreArea);
	}

	/// <summary>
	/// Updates the value position.
	/// </summary>
	public void UpdateValuePosition()
	{
		SetTopObstacleValue(ObstacleTopIndex);
		SetBottomObstacleValue(ObstacleBottomIndex);

		int TotalCount = ObstacleManager.Instance.ObstacleTopSpriteList.Length + ObstacleManager.Instance.ObstacleBottomSpriteList.Length;
		// Larger indices leave a smaller gap. With 5 top and 5 bottom sprites, top 1 and bottom 2
		// give 10 - 2 - 3 = 5, and the offset 2 - 1 = 1 makes ScoreArea sit 0.5 units up. The
		// largest area index is TotalCount - 2, so ScoreAreaValues needs at least TotalCount - 1
		// entries.
		int areaIndex = TotalCount - (ObstacleTopIndex + 1) - (ObstacleBottomIndex + 1);
		int offsetIndex = ObstacleBottomIndex - ObstacleTopIndex;
		SetScoreArea(areaIndex, offsetIndex);
	}

	/// <summary>
	/// Sets the top obstacle value.
	/// </summary>
	/// <param name="valueIndex">Value index.</param>
	public void SetTopObstacleValue(int valueIndex)
	{
		ObstacleTopIndex = valueIndex;
		
		if( mObstacleTopSprite != null )
		{
			// valueIndex must lie within the sprite list, because it is used unchecked.
			mObstacleTopSprite.sprite = ObstacleManager.Instance.ObstacleTopSpriteList[valueIndex];
		}
		
		if( mObstacleTopCollider != null )
		{
			// The box is the size of the just-assigned sprite. It is shifted down by half its
			// height, so it extends below the top piece's pivot. The bottom piece mirrors this
			// upward.
			tempVector2.Set(0.6f, mObstacleTopSprite.sprite.bounds.size.y * -0.5f);
			mObstacleTopCollider.offset = tempVector2;
			tempVector2.Set(mObstacleTopSprite.sprite.bounds.size.x, mObstacleTopSprite.sprite.bounds.size.y);
			mObstacleTopCollider.size = tempVector2;
		}
	}

	/// <summary>
	/// Sets the bottom obstacle value.
	/// </summary>
	/// <param name="valueIndex">Value index.</param>
	public void SetBottomObstacleValue(int valueIndex)
	{
		ObstacleBottomIndex = valueIndex;
		
		if( mObstacleBottomSprite != null )
		{
			mObstacleBottomSprite.sprite = ObstacleManager.Instance.ObstacleBottomSpriteList[valueIndex];
		}
		
		if( mObstacleBottomCollider != null )
		{
			tempVector2.Set(0.6f, mObstacleBottomSprite.sprite.bounds.size.y * 0.5f);
			mObstacleBottomCollider.offset = tempVector2;
			tempVector2.Set(mObstacleBottomSprite.sprite.bounds.size.x, mObstacleBottomSprite.sprite.bounds.size.y);
			mObstacleBottomCollider.size = tempVector2;
		}
	}

	public void SetScoreArea(int valueIdnex, int OffsetIndex)
	{
		ScoreAreaIndex = valueIdnex;
		
		if( ScoreAreaObject != null )
		{
			ScoreAreaObject.SetScoreArea(valueIdnex, OffsetIndex);
		}
	}

	/// <summary>
	/// Calculates the value.
	/// </summary>
	/// <param name="topIndex">Top index.</param>
	/// <param name="bottomIndex">Bottom index.</param>
	public void CalculateValue(int topIndex, int bottomIndex)
	{
		int TopIndex = 0;
		int BottomIndex = 0;
		int AreaIndex = 0;
		int TotalCount= ObstacleManager.Instance.ObstacleTopSpriteList.Length + ObstacleManager.Instance.ObstacleBottomSpriteList.Length;
		bool IsNext = true;
		// In a turning area, both indices drop to 0, giving the widest gap (area index TotalCount
		// - 2), and the random walk is skipped.
		bool IsTurnArea = GameManager.Instance.CheckTurningArea();

		if(IsTurnArea)
		{
			TopIndex = 0;
			BottomIndex = 0;
			AreaIndex = TotalCount - (TopIndex + 1) - (BottomIndex + 1);
			IsNext = false;
		}

		// Valid value check
		while(IsNext)
		{
			// Each attempt restarts from the previous column's indices and is repeated until
			// GameManager accepts the resulting area index as a safe gap.
			TopIndex = topIndex;
			BottomIndex = bottomIndex;

			float nRnd = UnityEngine.Random.Range(0.0f, 100.0f);
			float fFirstVal = 0.0f;
			int changeValIndex = 0;
			
			// Roulette selection over TopObstacleCreationPosRate against a roll from 0 to 100.
			// With rates {60, 40}, a roll of 45 picks slot 0 and grows the top, while 75 picks
			// slot 1 and shrinks it. If no slot matches, slot 0 is kept.
			for(int i =0; i < GameManager.Instance.TopObstacleCreationPosRate.Length; i++)
			{
				if(nRnd >= fFirstVal && nRnd <= (fFirstVal + GameManager.Instance.TopObstacleCreationPosRate[i]))
				{
					changeValIndex = i;
					break;
				}
				else
				{
					fFirstVal += GameManager.Instance.TopObstacleCreationPosRate[i];
				}
			}
			
			if(changeValIndex == 0)
			{
				TopIndex++;
			}
			else
			{
				TopIndex--;
			}
			
			// Clamps the step so the index stays a valid sprite index. At either end, the walk
			// therefore stays put instead of stepping out.
			if(TopIndex > ObstacleManager.Instance.ObstacleTopSpriteList.Length - 1)
			{
				TopIndex = ObstacleManager.Instance.ObstacleTopSpriteList.Length - 1;
			}
			
			if(TopIndex < 0)
			{
				TopIndex = 0;
			}
			
			nRnd = UnityEngine.Random.Range(0.0f, 100.0f);
			fFirstVal = 0.0f;
			changeValIndex = 0;
			
			for(int i =0; i < GameManager.Instance.BottomObstacleCreationPosRate.Length; i++)
			{
				if(nRnd >= fFirstVal && nRnd <= (fFirstVal + GameManager.Instance.BottomObstacleCreationPosRate[i]))
				{
					changeValIndex = i;
					break;
				}
				else
				{
					fFirstVal += GameManager.Instance.BottomObstacleCreationPosRate[i];
				}
			}
			
			if(changeValIndex == 0)
			{
				BottomIndex++;
			}
			else
			{
				BottomIndex--;
			}
			
			if(BottomIndex > ObstacleManager.Instance.ObstacleBottomSpriteList.Length - 1)
			{
				BottomIndex = ObstacleManager.Instance.ObstacleBottomSpriteList.Length - 1;
			}
			
			if(BottomIndex < 0)
			{
				BottomIndex = 0;
			}
			
			AreaIndex = TotalCount - (TopIndex + 1) - (BottomIndex + 1);

			if(GameManager.Instance.IsValidSafeArea(AreaIndex))
			{
				IsNext = false;
			}
		}
		
		// Stores the chosen indices for the next repositioned column, so each column differs from
		// its neighbour by at most one step per side.
		ObstacleManager.Instance.PrevObstacleTopIndex = TopIndex;
		SetTopObstacleValue(TopIndex);
		ObstacleManager.Instance.PrevObstacleBottomIndex = BottomIndex;
		SetBottomObstacleValue(BottomIndex);
		SetScoreArea(AreaIndex, BottomIndex - TopIndex);
	}

	/// <summary>
	/// Reposition this instance.
	/// </summary>
	private void Reposition()
	{
		GameManager.Instance.MovedObstacle(1);

		// Jumps over the whole row to its far end. With 12 columns of width 2, the column moves 24
		// units right.
		transform.position += new Vector3(ObstacleManager.Instance.SpriteWidth * ObstacleManager.Instance.ObjectCount, 0, 0);
		CalculateValue(ObstacleManager.Instance.PrevObstacleTopIndex, ObstacleManager.Instance.PrevObstacleBottomIndex);

        // Fuel and clouds are placed at the gap's centre and sized from the gap collider set by
        // CalculateValue just above.
        if(GameManager.Instance.IsCreateFuel())
		{
            GameManager.Instance.CreateFuel(ScoreAreaObject.transform.position, ScoreAreaObject.GetColliderSize());
		}

		if(GameManager.Instance.IsCreateCloud())
		{
            GameManager.Instance.CreateCloud(ScoreAreaObject.transform.position, ScoreAreaObject.GetColliderSize());
		}

		if( ScoreAreaObject != null )
		{
			// Re-arms the score trigger, which ScoreArea disables when the player enters it.
			ScoreAreaObject.SetEnableScoreArea(true);
		}
	}
	#endregion
}
