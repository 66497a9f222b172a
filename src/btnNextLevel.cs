/*
 * Advances to the level after the current one and keeps the button visible only while canNextLevel
 * stays true.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnNextLevel : MonoBehaviour {


	// Use this for initialization
	void Start () {
		this.GetComponent<Button>().onClick.AddListener(() => {
			action();
		});
		// The button starts hidden until other code shows it.
		this.gameObject.SetActive(false);
	}

	/* called when user touch */
	private void action() {
		GameController gameController = GameController.GetGameController();
		if(gameController != null) {
			gameController.nextLevel(gameController.Current_Level+1);
			this.gameObject.SetActive(gameController.canNextLevel());
		}
	}
}
