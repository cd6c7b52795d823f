/*
 * Static wrappers that pass sharing and Play Store requests by method name to a native Android
 * class through a proxy pool. The texture overload encodes the image as PNG and then as Base64, so
 * it can be sent as a string.
 */
using UnityEngine;
using System;

public class DRADAFEN_AOS_SocialSharingProxy : MonoBehaviour
{
	private const string CLASS_NAME = "com.supernova11.dev1framework.DRADAFEN_AndroidNative";

	private static void CallActivityFunction( string methodName, params object[] args )
	{
		DRADAFEN_AOS_ProxyPool.CallStatic( CLASS_NAME, methodName, args );
	}

	public static void StartShareIntentMedia( string subject, string message, Texture2D texture )
	{
		var byteTexture = texture.EncodeToPNG();
		var stringTexture = Convert.ToBase64String(byteTexture);
		StartShareIntentMedia( subject, message, stringTexture );
	}

	public static void StartShareIntentMedia( string subject, string message, string texture )
	{
		CallActivityFunction( "StartShareIntentMedia", subject, message, texture );
	}

	public static void GoToPlayStore()
	{
		// The native method is named GoToPlayStoreHome, not GoToPlayStore.
		CallActivityFunction( "GoToPlayStoreHome" );
	}

	public static void GoToPlayStoreApp( string package_name )
	{
		CallActivityFunction( "GoToPlayStoreApp", package_name );
	}
	
	public static void GoToPlayStoreMoreApps( string package_name )
	{
		CallActivityFunction( "GoToPlayStoreMoreApps", package_name );
	}
}
