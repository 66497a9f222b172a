/*
 * Opens the exit dialog through the game manager when the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnExit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.GetComponent<Button>().onClick.AddListener(() => {
			action();
		});
	}

	public void action() {
		GameManager gameManager = GameManager.getGameManager();
		gameManager.showExitDialog();
	}
}
