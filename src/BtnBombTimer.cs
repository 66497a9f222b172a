/*
 * Spends one bomb from the game controller's count to throw a bomb at the object the station is
 * catching. A click does anything only while the game is neither paused nor ended, the count is
 * above zero and the station holds an object.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnBombTimer : MonoBehaviour
{
	public Text txtNumber;
	public GameObject prefabBomb;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Button> ().onClick.AddListener (() => {
			action();
		});
	}

	private void action() {
		GameController gameController = GameController.GetGameController ();
		if (gameController != null && !gameController.isPaused () && !gameController.isEnded () && gameController.CurrentBombTimer > 0) {
			StationController station = StationController.getStationController ();
			if (station != null && station.getCatchingObject () != null) {
				gameController.CurrentBombTimer--;
				updateBombTimer ();

				// Throw bomb
				if (prefabBomb != null) {
					// Spawned at the origin; throwBomb then moves it to the station's start point
					// and aims it toward the end point.
					GameObject go = (GameObject)Instantiate (prefabBomb, Vector3.zero, Quaternion.identity);
					if (go != null) {
						BombTimerMovement bombController = go.GetComponent<BombTimerMovement> ();
						if (bombController != null) {
							bombController.throwBomb ();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies the controller's bomb count into the label and leaves it unchanged when the label or
	/// the controller is missing.
	/// </summary>
	public void updateBombTimer ()
	{
		if (txtNumber != null) {
			GameController gameController = GameController.GetGameController ();
			if (gameController != null) {
				txtNumber.text = "" + gameController.CurrentBombTimer;
			}
		}
	}
}
