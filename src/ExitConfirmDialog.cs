/*
 * Handles the exit dialog buttons. Each share button opens a share page for the app store link,
 * and all three methods end by calling AdController.showInterstitialAndExit.
 */
using System;
using UnityEngine;


public class ExitConfirmDialog : MonoBehaviour {

	public void ShareFacebook(){
		string share = "https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeUriString (AdSharing.appStoreLink);
		Application.OpenURL (share);
		exit();
	}
	
	public void ShareTwitter(){
		string share = "http://twitter.com/home?status="+ Uri.EscapeUriString (AdSharing.appStoreLink);
		Application.OpenURL(share);
		exit ();
	}

	public void exit(){
		AdController.showInterstitialAndExit ();
	}


}
