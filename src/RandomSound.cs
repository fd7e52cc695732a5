/*
 * Plays one clip, chosen at random, when the object starts, but only while a game is active.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class RandomSound : MonoBehaviour {

	public AudioClip[] audioClips;
	
	void Start () {
		if (Game.IsActive) {
			audio.PlayOneShot (audioClips [Random.Range (0, audioClips.Length)], AudioListener.volume);
		}
	}
}
