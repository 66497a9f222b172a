using UnityEngine;

public class Item : MonoBehaviour {
	
	public int score;
	public int decreaseSpeed;
	[HideInInspector] public bool activeDestroy = false;
	
	// Use this for initialization
	void Start () {
		
		// This clamps the value to 0..99. For example, 150 becomes 99 and -3 becomes 0.
		if(decreaseSpeed >= 100){
			decreaseSpeed = 99;
		}
		
		if(decreaseSpeed < 0){
			decreaseSpeed = 0;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(activeDestroy){
			Destroy(this.gameObject);
		}
		
	}
	
	
	
}
