using UnityEngine;

public class BombTimerController : MonoBehaviour {

	public GameObject prefabExplosion;
	public AudioClip audio_explosion;

	/// <summary>
	/// Set by the trigger and acted on in Update, so the explosion happens on the next frame.
	/// </summary>
	private bool activeDestroy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		/*
		 * In case, ready to destroy self object
		 */
		if(activeDestroy) {

			// Audio explosion
			if(audio_explosion != null) {
				SoundManager.Play(audio_explosion);
			}

			//  Prefab Explosion
			if(prefabExplosion != null) {
				Instantiate(prefabExplosion, this.transform.position, Quaternion.identity);
			}

			// Remove itself
			Destroy(this.gameObject);
		}
	}

	public void OnTriggerEnter(Collider other) {
		// Hitting a wall destroys the bomb without touching the caught object.
		if(other.tag == Tags.WALL) {
			activeDestroy = true;
		} else {
			StationController station = StationController.getStationController();

			// check on square
			if(station != null && station.getCatchingObject() != null
				&& other.transform.parent != null
				&& station.getCatchingObject() == other.transform.parent.gameObject
				) {

				// The held object is released before the game status is checked, so the check sees
				// the station empty.
				station.removeCatchingObject();
				activeDestroy = true;

				// check game status
				GameController gameController = GameController.GetGameController();
				if(gameController != null) {
					gameController.checkGameStatus();
				}
			}
		}
	}
}
