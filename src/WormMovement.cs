using UnityEngine;

/// <summary>
/// Crawls along x and turns back at distance from where it started. HandController clears moving
/// when the hook grabs the worm.
/// </summary>
public class WormMovement : MonoBehaviour {
	private GameController gc;

	public bool moving = true;

	public float speed = 1;

	public float distance = 2;

	private float startX;

	private float direction = 1;

	// Use this for initialization
	void Start () {
		gc = GameController.GetGameController();
		startX = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if(moving==false){
			return;
		}
		if(gc==null || gc.isPaused() || gc.isEnded()){
			//when game is paused
			return;
		}
		transform.Translate(Vector3.right * direction * speed * Time.deltaTime, Space.World);
		if(transform.position.x - startX >= distance){
			direction = -1;
		}else if(transform.position.x - startX <= -distance){
			direction = 1;
		}
	}
}
