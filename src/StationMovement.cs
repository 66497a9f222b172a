/*
 * Moves the hook as a three-state machine on the status string. Rotating swings EndPoint around
 * StartPoint, Firing moves it outward along the rope line, and GoBack pulls it toward StartPoint.
 * Nothing happens while deactivated, while the game controller is missing, paused or ended, or
 * while either point is unset. Speed comes from getSpeed, and reset restores the EndPoint pose
 * captured in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class StationMovement : MonoBehaviour {
	private GameController gc;

	public GameObject StartPoint;

	public GameObject EndPoint;

	[HideInInspector]
	public float decreaseBackSpeed=0;

	[HideInInspector]
	public float increaseSpeed=0;

	public float MaxAngles=80;

	public bool activated=true;

	public float RotateSpeed=20;

	public float fireSpeed=10;

	public float backSpeed=10;

	private float angleCount=0;

	private bool rotateForward = true;

	private string status = string.Empty;

	private Vector3 init_position;

	private Quaternion init_rotation;

	public AudioClip audio_drag_slow;

	public AudioClip audio_drag_fast;

	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		gc = GameController.GetGameController();
		audioSource = GetComponent<AudioSource>();
		status = StationKeys.STATUS_ROTATING;
		init_position = EndPoint.transform.position;
		init_rotation = EndPoint.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if(activated==false){
			return;
		}
		if(gc==null || gc.isPaused() || gc.isEnded()){
			//when game is paused
			return;
		}
		if(StartPoint==null || EndPoint==null){
			return;
		}
		//Process

		if(StationKeys.STATUS_ROTATING.Equals(status)){
			// angleCount sums the signed steps, so the direction flips once it reaches plus or
			// minus MaxAngles, overshooting by at most one step. With RotateSpeed 20 and MaxAngles
			// 80, a swing from edge to edge takes about 8 seconds.
			float angleDiff = (rotateForward?1:-1)*RotateSpeed*Time.deltaTime;
			angleCount+=angleDiff;
			if(rotateForward){
				if(angleCount >= MaxAngles){
					rotateForward = !rotateForward;
				}
			}else{
				if(angleCount<=-MaxAngles){
					rotateForward = !rotateForward;
				}
			}
			EndPoint.transform.RotateAround(
				StartPoint.transform.position, 
				Vector3.forward, 
				angleDiff
			);
		}else if( StationKeys.STATUS_FIRING.Equals(status) ){
			// Points from StartPoint to EndPoint, so the hook keeps moving outward along its
			// current angle.
			Vector3 dir = (EndPoint.transform.position - StartPoint.transform.position).normalized;
			dir = dir * getSpeed() * Time.deltaTime;
			EndPoint.transform.Translate(dir, Space.World);
		}else if( StationKeys.STATUS_GOBACK.Equals(status) ){
			Vector3 dir = (StartPoint.transform.position - EndPoint.transform.position).normalized;
			dir = dir * getSpeed() * Time.deltaTime;
			EndPoint.transform.Translate(dir, Space.World);
		}
	}

	/// <summary>
	/// Returns 0 while rotating or with no status. Example: backSpeed 10, increaseSpeed 100 and
	/// decreaseBackSpeed 40 give 10 × 1.6 = 16. When decreaseBackSpeed exceeds increaseSpeed by 100
	/// or more, the result is zero or negative.
	/// </summary>
	public float getSpeed(){
		float baseSpeed = 0;
		if(StationKeys.STATUS_GOBACK.Equals(status)){
			baseSpeed = backSpeed;
		}else if (StationKeys.STATUS_FIRING.Equals(status)){
			baseSpeed = fireSpeed;
		}
		//Check result
		if(baseSpeed<=0){
			return 0;
		}
		//Adjust baseSpeed
		baseSpeed = baseSpeed*(1f+(increaseSpeed - decreaseBackSpeed)/100f);
		return baseSpeed;
	}

	public GameObject getStartPoint(){
		return this.StartPoint;
	}

	public GameObject getEndPoint(){
		return this.EndPoint;
	}

	public void setStatus(string status){
		this.status = status;
	}

	public string getStatus(){
		return this.status;
	}

	public void fireSoundDrag(bool play){
		if(play){
			if(audioSource!=null){
				// A slowdown below 70 selects the slow clip and 70 or more the fast one. The clip
				// loops until this is called with false.
				if(decreaseBackSpeed < 70){
					audioSource.clip = audio_drag_slow;
				}else{
					audioSource.clip = audio_drag_fast;
				}
				audioSource.loop = true;
				audioSource.Play();
			}
		}else{
			if(audioSource!=null && audioSource.isPlaying){
				audioSource.Stop();
			}
		}
	}

	/// <summary>
	/// Keeps increaseSpeed, so an active power-up's boost survives the reset. EndPoint must be set.
	/// </summary>
	public void reset(){
		//Source-Target
		EndPoint.transform.position = init_position;
		EndPoint.transform.rotation = init_rotation;
		angleCount = 0;
		decreaseBackSpeed = 0;
		//reset status
		status = StationKeys.STATUS_ROTATING;
		//Los brazos
		HandController hc = HandController.getHandController();
		if(hc!=null){
			hc.setHandClose(false);
		}
	}

}
