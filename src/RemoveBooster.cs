using UnityEngine;

public class RemoveBooster : MonoBehaviour 
{
	#region Callbacks
	/// <summary>
	/// Raises the ani finished event.
	/// </summary>
	public void OnAniFinished()
	{
		// Called when the animation finishes. Returns the booster to the pool instead of
		// destroying it.
		if(gameObject != null)
		{
			CSingletonMonobehaviour<ObjectPoolManager>.Instance.DespawnPoolObject(gameObject);
		}
		
	}
	#endregion
}
