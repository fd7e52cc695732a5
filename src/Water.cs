using UnityEngine;

/// <summary>
/// Moves the water to its in-game height on game start and back to its menu height on exit by
/// tweening only local y. A start sound plays if one is set.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class Water : MonoBehaviour {

	public float menuHeight;
	public float ingameHeight;
	
	public iTween.EaseType easeType = iTween.EaseType.easeInOutCubic;
	
	public AudioClip onStartSound;
	
	void OnGameStart () {
		// move away
		var p = transform.localPosition;
		p.y = ingameHeight;
		// Rises or falls over 1.2 seconds at start, with x and z kept at their current values.
		iTween.MoveTo (gameObject, iTween.Hash ("time", 1.2f, "position", p, "islocal", true, "easeType", easeType));
		
		if (onStartSound) {
			audio.PlayOneShot (onStartSound, AudioListener.volume);
		}
	}
	
	void OnGameExit () {
		var p = transform.localPosition;
		p.y = menuHeight;
		// The return to menu height takes 2.5 seconds with the same easing.
		iTween.MoveTo (gameObject, iTween.Hash ("time", 2.5f, "position", p, "islocal", true, "easeType", easeType));
	}
}
