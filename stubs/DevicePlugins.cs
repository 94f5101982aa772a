// Stand-ins for the device plug-ins for ads, the message box and sharing. Each reports what it is
// asked on standard output; the host (example/) presses the message box's buttons and closes the
// interstitial, as the player would.
using System;
using UnityEngine;

public class AVAdMobManager
{
	public static AVAdMobManager Instance = new AVAdMobManager();

	public void HideBanner(){
		Debug.Log( "Ads: banner hidden" );
	}
}

public class AVInterstitialManager
{
	public static AVInterstitialManager Instance = new AVInterstitialManager();

	public Action InterstitialPresentedAction;
	public Action InterstitialDismissedAction;
	public bool isShowing;

	/// <summary>
	/// As the ad appears, the plug-in calls back on the main thread in a later frame.
	/// </summary>
	public void ShowInterstitial(){
		Debug.Log( "Ads: interstitial shown" );
		isShowing = true;
		new GameObject( "InterstitialCallback" ).AddComponent<PluginCallback>().action = InterstitialPresentedAction;
	}

	/// <summary>
	/// The player closes the shown interstitial.
	/// </summary>
	public void Close(){
		if( !isShowing ) return;
		Debug.Log( "Ads: interstitial closed" );
		isShowing = false;
		if( InterstitialDismissedAction != null ) InterstitialDismissedAction();
	}
}

public class PluginCallback : MonoBehaviour
{
	public Action action;

	void Update(){
		if( action != null ) action();
		Destroy( gameObject );
	}
}

public static class AVMsgBox
{
	/// <summary>
	/// The open box's title, or null when none is open.
	/// </summary>
	public static string openTitle;
	static AVMsgBoxHandler openHandler;

	public static void Show( string title, string message ){
		Show( title, message, AVMsgBoxType.OK, null );
	}

	public static void Show( string title, string message, AVMsgBoxType type, AVMsgBoxHandler handler ){
		Debug.Log( "Message box [" + type + "]: " + title + " " + message );
		openTitle = title;
		openHandler = handler;
	}

	/// <summary>
	/// The player presses a button of the open box, which closes it and tells its handler.
	/// </summary>
	public static void Press( AVMsgBoxResponse response ){
		if( openTitle == null ) return;
		openTitle = null;
		AVMsgBoxHandler handler = openHandler;
		openHandler = null;
		if( handler != null ) handler( response );
	}
}

public static class AVHiddenInterface
{
	public static class AndroidInterface
	{
		public static void ShareButton( string text ){
			Debug.Log( "Share: " + text );
		}
	}
}
