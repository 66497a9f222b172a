/*
 * Timed speed boost that waits until activate is set, then counts only game time that is neither
 * paused nor ended. After timeExists seconds, or once activeDestroy is set from outside, it
 * removes its increaseSpeed from the station movement and destroys itself.
 */
using UnityEngine;

public class PowerUpController : MonoBehaviour {
	private GameController gc;
	private float timecount=0;

	public float rotateSpeed=10;
	public float timeExists=15;

	public float increaseSpeed=100;

	[HideInInspector]
	public bool activate=false;

	[HideInInspector]
	public bool activeDestroy=false;

	// Use this for initialization
	void Start () {
		gc = GameController.GetGameController();
	}
	
	// Update is called once per frame
	void Update () {
		if(activate==false){
			return;
		}
		if(gc!=null && ( gc.isPaused() || gc.isEnded() )){
			//when game is end
			return;
		}
		timecount+=Time.deltaTime;
		if(timecount>timeExists){
			activeDestroy = true;
		}
		if(activeDestroy){
			StationController sc = StationController.getStationController();
			if(sc!=null){
				// Clamped at zero so that removing several boosts never leaves a negative boost.
				sc.getMovement().increaseSpeed-=increaseSpeed;
				if(sc.getMovement().increaseSpeed<0){
					sc.getMovement().increaseSpeed=0;
				}
			}
			Destroy(gameObject);
		}
	}
}
