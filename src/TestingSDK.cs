/*
 * Wraps native functions linked into the player binary through DllImport with "__Internal", the
 * form Unity uses for statically linked plugins such as on iOS. Each public method skips its
 * native call when running in the macOS editor, where those symbols are not present, and otherwise
 * calls straight through.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class TestingSDK
{
	/// <summary>
	/// Resolved at link time by name, so each signature must match its native export, including the
	/// string argument of showDialog and the bool result of IsInternetConnected.
	/// </summary>
	[DllImport("__Internal")] private static extern void savePhoto();
	[DllImport("__Internal")] private static extern void showAlertLeadbolt();
	[DllImport("__Internal")] private static extern void showInterstitialLeadbolt();
	[DllImport("__Internal")] private static extern void showDialog(string data);
	[DllImport("__Internal")] private static extern void HUDLeyer();
	[DllImport("__Internal")] private static extern void dismissHUD();
	[DllImport("__Internal")] private static extern bool IsInternetConnected();
	
	public static void showProgressDialog()
	{
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			HUDLeyer();
		}
	}
	
	public static void hideProgressDialog()
	{
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			dismissHUD();
		}
	}
	/// <summary>
	/// In the macOS editor this returns false, so code tested there always sees no connection;
	/// elsewhere it returns the native answer.
	/// </summary>
	public static bool NetworkConnected()
	{
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			return IsInternetConnected();
		}
		return false;
	}
	public static void showLeadBoltInter()
	{
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			showInterstitialLeadbolt();
		}
	}
	
	public static void showMessageDialog(string message)
	{
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			showDialog(message);
		}
	}
	
	public static void savePhotoToGallery()
	{
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			savePhoto();
		}
	}
	
	public static void showAlert()
	{
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			showAlertLeadbolt();
		}
	}
	
}
