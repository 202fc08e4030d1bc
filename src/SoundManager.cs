/*
 * Plays the clips in array order without pause, wrapping back to the first.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip[] audioClips;
	public AudioSource audioSource;
	private int indxSound;
	void Start () {
		indxSound = 0;
	}
	
	void FixedUpdate () {
		if(audioSource.isPlaying == false){
			audioSource.clip = audioClips[indxSound];
			audioSource.Play();
			indxSound ++;
			// Wraps to zero after the last clip.
			if(indxSound > audioClips.Length-1){
				indxSound = 0;
			}
		}
	}
}
