/// <summary>
/// Lazily builds one T with new() on the first Instance read and returns that same object
/// afterwards, while HasInstance and IsDestroyed report whether it exists. OnDestroy or
/// OnApplicationQuit clears it and makes Instance return null from then on.
/// </summary>
public abstract class CSingleton<T> where T : class, new() {	
	private static T instance;

	protected CSingleton() {}

	private static bool applicationIsQuitting = false;
	public static T Instance { 
		get {
			if( true == applicationIsQuitting )
				return null;

			if( null == instance)  {
				instance = new T();
			}
			return instance; 
		} 
	}

	public static bool HasInstance { get { return !IsDestroyed; } }
	public static bool IsDestroyed {
		get {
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
