/*
 * Shows the banner ad while this panel exists and hides it when the panel is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextPanel : MonoBehaviour
{
	void Start(){
		AdController.showBanner();
	}

	void OnDestroy () {
		AdController.hideBanner();
	}
}
