using UnityEngine;
using System.Collections;

/// <summary>
/// Stores the letter's starting transform. On game start it waits a random delay and then lets the
/// letter fall. On exit it stops all motion and restores the stored pose.
/// </summary>
public class TitleLetter : MonoBehaviour {
	
	Vector3 _initialPosition;
	Quaternion _initialRotation;
	Vector3 _initialScale;
	
	bool _reset = true;
	
	void Awake () {
		_initialPosition = transform.localPosition;
		_initialRotation = transform.localRotation;
		_initialScale = transform.localScale;
	}
	
	/// <summary>
	/// A delay of 0.5 to 1 second makes the letters fall at different times. If an exit happens
	/// during the wait, _reset is set again and gravity stays off.
	/// </summary>
	IEnumerator Drop () {
		var delay = Random.Range (0.5f, 1f);
		yield return new WaitForSeconds (delay);
		if (!_reset) {
			rigidbody.useGravity = true;
		}
	}
	
	void OnGameStart () {
		if (rigidbody != null) {
			StartCoroutine (Drop ());
		}
		// The splash animation plays only on the first start after an exit, because _reset is
		// cleared just below.
		if (animation != null && _reset) {
			animation.Play ("Title_Splash");
		}
		_reset = false;
	}
	
	void OnGameExit () {
		if (rigidbody != null) {
			rigidbody.useGravity = false;
			// Velocities are cleared along with gravity so the restored letter does not keep
			// moving.
			rigidbody.angularVelocity = Vector3.zero;
			rigidbody.velocity = Vector3.zero;
		}
		if (animation != null) {
			animation.Stop ();
		}
		transform.localPosition = _initialPosition;
		transform.localRotation = _initialRotation;
		transform.localScale = _initialScale;
		
		_reset = true;
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Splash")) {
			Effects.Play (Effects.EffectType.Splash, transform.position, Quaternion.Euler (-90f, 0f, 0f));
		}
	}
}
