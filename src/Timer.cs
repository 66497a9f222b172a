/*
 * Shows the game controller's remaining time as m:ss and refreshes it once per timeUpdate seconds
 * of running play. A negative remaining time leaves the last text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	private GameController gc;

	private Text txtTime;

	private float timeCount = 0;

	private float timeUpdate = 1;

	// Use this for initialization
	void Start () {
		gc = GameController.GetGameController();
		txtTime = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		//Check gameController
		if(gc!=null && !gc.isPaused() && !gc.isEnded()){
			//Increase Time
			timeCount+=Time.deltaTime;
			if(timeCount<timeUpdate){
				return;
			}
			timeCount = 0;
			float timeRemain = gc.getTimeRemain();
			if(timeRemain>=0){
				if(txtTime!=null){
					txtTime.text = getDisplayTime(timeRemain);
				}
			}
		}
	}

	/// <summary>
	/// The cast applies before the division, so 75.8 gives mm = 75 / 60 = 1 and ss = 15, shown as
	/// "1:15".
	/// </summary>
	private string getDisplayTime(float time){
		int mm = (int)time/60;
		int ss = (int) (time - 60*mm);
		return mm+":"+(ss<=9?"0":string.Empty)+ss;
	}
}
