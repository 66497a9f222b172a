/*
 * Opens the menu by spawning the menu prefab, passing it to MenuManager and placing it under the
 * game manager. It also pauses the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnMenu : MonoBehaviour {

	public GameObject pref_menu;

	// Use this for initialization
	void Start () {
	
		this.GetComponent<Button>().onClick.AddListener(() => {
			action();
		});
	}

	private void action() {
		if(pref_menu != null) {
			GameObject go = (GameObject)Instantiate(pref_menu, Vector3.zero, Quaternion.identity);
			if(go != null) {
				MenuManager.showMenu(go);
				GameManager gameManager = GameManager.getGameManager();
				if(gameManager != null) {
					// With false, the menu keeps its prefab's local layout inside the new parent.
					go.transform.SetParent(gameManager.transform, false);
				}

				GameController gameController = GameController.GetGameController();
				if(gameController != null) {
					gameController.setPause(true);
				}
			}
		}

	}
}
