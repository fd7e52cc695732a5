using UnityEngine;
using System.Collections;

public class SelfDestruct : MonoBehaviour {
	
	/// <summary>
	/// Two timers start, one using the particle system's duration and one of 1 second, and
	/// whichever ends first destroys the object.
	/// </summary>
	void Start () {
		if (particleSystem) {
			StartCoroutine (DestroySelf (particleSystem.duration));
		}
		StartCoroutine (DestroySelf (1f));
	}
	
	IEnumerator DestroySelf (float timeToLive) {
		yield return new WaitForSeconds (timeToLive);
		Destroy (gameObject);
	}
}
