/*
 * Spends one power-up from the game controller's count. A click spawns the effect prefab at the
 * station's start point, adds the effect's speed bonus to the station movement, starts the effect,
 * lowers the count and plays a sound. Nothing is spent unless the spawned object carries a
 * PowerUpController, and nothing happens while the game is paused or ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnPowerUp : MonoBehaviour
{

	public Text txtNumber;
	public GameObject prefabPowerUpEffect;
	public AudioClip audio_powerup;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Button> ().onClick.AddListener (() => {
			action();
		});
	}

	private void action() {
		GameController gameController = GameController.GetGameController ();
		if (gameController != null && !gameController.isPaused () && !gameController.isEnded () && gameController.CurrentPowerUp > 0) {
			StationController station = StationController.getStationController ();
			if (station != null && prefabPowerUpEffect != null) {

				// get position
				Vector3 pos = station.getMovement ().getStartPoint ().transform.position;
				// Only z is replaced; x and y stay at the start point.
				pos.z = -0.91f; // set z index

				// instanste object
				GameObject go = (GameObject)Instantiate (prefabPowerUpEffect, pos, Quaternion.identity);
				// The count falls only after the effect component is found.
				if (go != null) {
					PowerUpController powerUpController = go.GetComponent<PowerUpController> ();
					if (powerUpController != null) {

						// increase speed movement
						station.getMovement().increaseSpeed += powerUpController.increaseSpeed;

						// active time action
						powerUpController.activate = true;

						// update power up
						gameController.CurrentPowerUp--;
						// Each use adds to the current speed bonus, so repeated uses stack.
						updatePowerUp();

						// added audio
						if (audio_powerup != null) {
							SoundManager.Play (audio_powerup);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies the controller's power-up count into the label when both exist.
	/// </summary>
	public void updatePowerUp ()
	{
		if (txtNumber != null) {
			GameController gameController = GameController.GetGameController ();
			if (gameController != null) {
				txtNumber.text = "" + gameController.CurrentPowerUp;
			}
		}
	}
}
