/*
 * Opens a Facebook or Twitter share page in the browser, passing the store link as an escaped
 * query value.
 */
using UnityEngine;
using System;

public class AdSharing : MonoBehaviour {

	/// <summary>
	/// Both share methods read this, so changing it changes both.
	/// </summary>
	public static string appStoreLink = "https://play.google.com/store/apps/details?id=com.example.treasuregame";

	public void ShareFacebook()
	{
		string mUrl = "https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeUriString(appStoreLink);
		Application.OpenURL(mUrl);
	}

	public void ShareTwitter()
	{
		string mUrl = "http://twitter.com/home?status=" + Uri.EscapeUriString(appStoreLink);
		Application.OpenURL(mUrl);
	}
}
