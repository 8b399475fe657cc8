/*
 * Plays one of clips 0 to 4, chosen at random at start, looping on this object's AudioSource;
 * clips needs five entries.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	public AudioClip[] clips;

	// Use this for initialization
	void Start () {
		int  randIdx = Random.Range(0, 5);
		if (randIdx >= 5){
			randIdx = 4;
		}
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		audio.clip = clips[randIdx];
		audio.loop = true;

		audio.Play();
	}
	

}
