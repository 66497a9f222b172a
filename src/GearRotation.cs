/*
 * Spins the gear about its z axis in step with the station's movement speed, and stops while the
 * game is paused or ended.
 */
using UnityEngine;

public class GearRotation : MonoBehaviour {

	private GameController gc;
	private StationMovement move;
	
	// Use this for initialization
	void Start () {
		gc = GameController.GetGameController ();
	}
	
	// Update is called once per frame
	void Update () {
		if (gc != null) {
			if (gc.isPaused () || gc.isEnded ()) {
				return;
			}
		}
		if (this.move == null) {
			// The station movement is looked up on each frame until it is found, then kept.
			StationController sc = StationController.getStationController ();
			if (sc != null) {
				this.move = sc.getMovement ();
			}
		}
		if (this.move != null) {
			float speed = this.move.getSpeed();
			if (speed > 0) {
				// At a speed of 3, the gear turns 60 degrees per second.
				transform.Rotate (Vector3.forward, Time.deltaTime * speed * 20f);
			}
		} else {
			Debug.Log("Movement is null");
		}
	}
}
