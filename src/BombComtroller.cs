using UnityEngine;

/// <summary>
/// Explodes and removes itself on the first frame after another script sets activeDestroy.
/// </summary>
public class BombComtroller : MonoBehaviour {

	public GameObject pre_explosion;
	public AudioClip audio_explosion;

	[HideInInspector]
	public bool activeDestroy;

	// Update is called once per frame
	void Update () {
	
		// Active to destroy

		if(activeDestroy) {

			// Prefab Explosion
			if(pre_explosion != null) {
				// The explosion is spawned at the bomb's position before the bomb is destroyed.
				Instantiate(pre_explosion, this.transform.position, Quaternion.identity);
			}

			// Audio Explosion
			if(audio_explosion != null) {
				SoundManager.Play(audio_explosion);
			}

			// Remove objects
			Destroy(this.gameObject);
		}
	}
}
