using UnityEngine;

public class BombTimerMovement : MonoBehaviour {

	public float speed;

	/// <summary>
	/// Stays false until throwBomb finds a station, so a bomb spawned without one does not move.
	/// </summary>
	[HideInInspector]
	public bool activated;
	private Vector3 direction;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
		// check is activated to throw
		if(activated) {

			// update position
			this.transform.Translate(direction * speed * Time.deltaTime, Space.World);

		}
	}

	public void throwBomb() {

		// get station controller
		StationController station = StationController.getStationController();
		if(station != null) {
			// The bomb flies along the station's start-to-end line, starting at the start point.
			Vector3 startPoint = station.getMovement().getStartPoint().transform.position;
			Vector3 endPoint = station.getMovement().getEndPoint().transform.position;

			// set starter point
			this.transform.position = startPoint;

			// set direction
			direction = (endPoint - startPoint).normalized;

			activated = true;
		}
	}
}
