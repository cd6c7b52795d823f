/*
 * Gives each MonoBehaviour type T one shared component: the first Instance read reuses a T already
 * in the scene, or else creates a GameObject named after T and adds a T to it. After the base
 * OnDestroy or OnApplicationQuit runs on any T, Instance returns null for the rest of the run.
 */
using UnityEngine;

public abstract class CSingletonMonobehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	protected    CSingletonMonobehaviour() {}

	private static bool applicationIsQuitting = false;
	public static T Instance { 
		get { 
			if( true == applicationIsQuitting )
				return null;

			if( null == instance ) {
				instance = FindObjectOfType( typeof( T ) ) as T;
				if( null == instance ) {
					GameObject gameObject = new GameObject( typeof(T).Name );
					if( gameObject != null )
						instance = gameObject.AddComponent<T>();
				}
			}
			return instance; 
		} 
	}

	public static bool HasInstance { get { return !IsDestroyed; } }
	public static bool IsDestroyed {
		get {
			// A destroyed component compares equal to null through Unity's overloaded equality.
			if (instance == null) {
				return true;
			}
			return false;
		}
	}

	protected virtual void OnDestroy() {
		instance = null;  	
		applicationIsQuitting = true;
	}
	
	protected virtual void OnApplicationQuit() {
		instance = null;  	
		applicationIsQuitting = true;
	}
	
}
