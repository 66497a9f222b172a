/*
 * Plays one-shot clips at the main camera's position and ignores a null clip.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static void Play(AudioClip clip){
		if(clip!=null){
			AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
		}
	}
}
