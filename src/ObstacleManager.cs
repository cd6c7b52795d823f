/*
 * Builds and resets the scrolling row of obstacles, and holds the shared data that each Obstacle
 * reads: sprite lists, gap heights, speed, column width and the previous column's indices. On the
 * first call with no child obstacles, it instantiates InitObstacleCount prefabs as children and
 * spaces them SpriteWidth apart from the offset object. Later calls reuse the existing children
 * and only re-init and reposition them. In both paths, the first four columns start with their
 * score area disabled.
 */
using UnityEngine;

public class ObstacleManager : CSingletonMonobehaviour<ObstacleManager> 
{
	#region Variables
	public GameObject ObstaclePrefab = null;
	public Sprite[] ObstacleTopSpriteList = null;
	public Sprite[] ObstacleBottomSpriteList = null;
	public float[] ScoreAreaValues = null;
	
	public int InitObstacleCount = 12;
	[HideInInspector]
	public int ObjectCount = 0;
	[HideInInspector]
	public float SpriteWidth = 0.0f;
	public float Speed = 1.0f;
	[HideInInspector]
	public int PrevObstacleTopIndex = 0;
	[HideInInspector]
	public int PrevObstacleBottomIndex = 0;

	private Obstacle[] ObstacleList = null;
	#endregion

	#region Inits
	public void InitObstacleManager()
	{
		// Restarts the random walk of gap shapes from indices 0, 0.
		PrevObstacleTopIndex = 0;
		PrevObstacleBottomIndex = 0;
		
		ObstacleList = GetComponentsInChildren<Obstacle>();
		
		if(ObstacleList.Length > 0)
		{
			// Iterates ObjectCount, which was set when the row was created, rather than the number
			// of children found.
			for(int i = 0; i < ObjectCount; i++)
			{
				// Score area object enabled value.
				// The first four objects' score area flag is disabled.
				if(i < 4)
				{
					ObstacleList[i].InitObstacle(false);
				}
				else
				{
					ObstacleList[i].InitObstacle(true);
				}

				ObstacleList[i].transform.position = new Vector3( GameManager.Instance.OffsetObject.position.x + i * SpriteWidth, 0, 0);
			}
		}
		else
		{
			ObjectCount = InitObstacleCount;
			for(int i = 0; i < InitObstacleCount; i++)
			{
				GameObject objc = Instantiate(ObstaclePrefab, Vector3.zero, Quaternion.identity) as GameObject;
				
				if(objc != null)
				{
					if(i == 0)
					{
						SpriteRenderer sr = objc.GetComponent<SpriteRenderer>();
						if(sr != null)
						{
							// Width is measured once, from the first instance, before any column
							// is positioned. Index 0 sits at the offset object itself, so its
							// position does not depend on the width.
							SpriteWidth = sr.sprite.bounds.size.x;
						}
					}
					
					objc.transform.parent = transform;

					objc.transform.position = new Vector3( GameManager.Instance.OffsetObject.position.x + i * SpriteWidth, 0, 0);
					
					Obstacle temp_obj = objc.GetComponent<Obstacle>();
					
					if(temp_obj != null)
					{
						if(i < 4)
						{
							// Stores 0, 0 as the column's reset indices, so later one-argument
							// resets return to the same shape.
							temp_obj.InitObstacle(0, 0, false);
						}
						else
						{
							temp_obj.InitObstacle(0, 0, true);
						}
					}
				}
			}
		}
	}	
	#endregion
}
