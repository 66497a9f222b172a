/*
 * Fires the station when the button is tapped, but ignores the tap while the game is paused or
 * ended, or while the station says it cannot fire.
 */
using UnityEngine;

public class BtnTap : MonoBehaviour {
	
	private GameController gc;
	
	// Use this for initialization
	void Start () {
		gc = GameController.GetGameController ();
	}
	
	public void action () {
		if(gc == null || gc.isPaused() || gc.isEnded()){
			return;
		}
		StationController sc = StationController.getStationController();
		if(sc != null && sc.canFire()){
			sc.fire();
		}
	}
}
