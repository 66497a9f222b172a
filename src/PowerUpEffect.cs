/*
 * Pulsing, spinning sprite: alpha moves between 0 and 1 at fadeSpeed per second and reverses at
 * each end, while the object turns around the z axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class PowerUpEffect : MonoBehaviour {
	private float fadecount=0;

	public float rotateSpeed=10;
	public float fadeSpeed=1;
	private bool fadeForward=true;

	private SpriteRenderer render;

	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		fadecount+=(fadeForward?1:-1)*Time.deltaTime*fadeSpeed;
		// The value can pass 1 or 0 by one frame's step before it turns back.
		if(fadecount>1){
			fadeForward=false;
		}
		if(fadecount<0){
			fadeForward=true;
		}
		transform.Rotate( Vector3.forward * rotateSpeed * Time.deltaTime);
		if(render!=null){
			Color c = render.color;
			c.a = fadecount;
			render.color = c;
		}
	}
}
