/*
 * Shows or hides a bottom banner and exits the game through the ad wrapper, skipping every ad call
 * in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdController : MonoBehaviour {

	/// <summary>
	/// Shared by all callers, so repeated show or hide calls do nothing; it still toggles in the
	/// editor.
	/// </summary>
	public static bool banner_showing = false;

	public static void showBanner() {
		if(banner_showing) {
			return;
		}
		banner_showing = true;
		if(!Application.isEditor) {
			StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		}
	}

	public static void hideBanner() {
		if(!banner_showing) {
			return;
		}
		banner_showing = false;
		if(!Application.isEditor) {
			StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		}
	}

	public static void showInterstitialAndExit() {
		if(!Application.isEditor) {
			// The app quits only when the wrapper returns false here.
			if(!StartApp.StartAppWrapper.onBackPressed("ExitGame")) {
				Application.Quit();
			}
		}
	}
}
