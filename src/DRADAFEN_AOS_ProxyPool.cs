using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One AndroidJavaClass per Java class name, made on first use and kept for every later call.
/// </summary>
public static class DRADAFEN_AOS_ProxyPool {
	#region PRIVATE_VARIABLE
	private static Dictionary<string, AndroidJavaClass> mClassPool = new Dictionary<string, AndroidJavaClass>();
	#endregion

	#region PUBLIC_METHODS
	public static void CallStatic( string className, string methodName, params object[] args ) {
		AndroidJavaClass javaClass;
		if( false == mClassPool.TryGetValue( className, out javaClass ) ) {
			javaClass = new AndroidJavaClass( className );
			mClassPool.Add( className, javaClass );
		}
		javaClass.CallStatic( methodName, args );
	}
	#endregion
}
