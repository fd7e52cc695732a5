using UnityEngine;
using System.Collections;

public class TriggerParticleEffects : MonoBehaviour {

	public GameObject[] particleEffetcs;
	
	/// <summary>
	/// Only indices at or above the array length are rejected.
	/// </summary>
	void PlayParticleEffect (int index) {
		if (index >= particleEffetcs.Length) return;
		StartCoroutine (PlayEffect (index));
	}
	
	/// <summary>
	/// Turns the effect object on and off again after one duration of its particle system.
	/// </summary>
	IEnumerator PlayEffect (int index) {
		var effect = particleEffetcs [index];
		effect.SetActive (true);
		var duration = effect.particleSystem.duration;
		yield return new WaitForSeconds (duration);
		effect.SetActive (false);
	}
}
