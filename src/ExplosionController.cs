/*
 * Destroys the explosion object once its particle system's duration plus start lifetime has
 * passed, or after 0.3 seconds when it has no particle system.
 */
using UnityEngine;

public class ExplosionController : MonoBehaviour {

	private float timeCount = 0;
	private float timeDestroy = 0.3f;
	// Use this for initialization
	void Start () {
		ParticleSystem ps = GetComponent<ParticleSystem> ();
		if (ps != null) {
			timeDestroy = ps.duration + ps.startLifetime;
		}
	}

	void Update () {
		if (timeCount >= timeDestroy) {
			Destroy (this.gameObject);
		}
		timeCount += Time.deltaTime;
	}
}
