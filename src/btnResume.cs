/*
 * Resumes play by unpausing the game controller, removing the first entry from MenuManager and
 * hiding the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnResume : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
		this.GetComponent<Button>().onClick.AddListener(() => {
			action();
		});
	}

	private void action() {
		GameController gameController = GameController.GetGameController();
		if(gameController != null) {
			gameController.setPause(false);
		}
		MenuManager.removeFirst();
		AdController.hideBanner();
	}
}
