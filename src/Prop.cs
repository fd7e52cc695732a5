/*
 * Marks a falling object for scoring, hit effects and swipe reactions, and remembers per fact type
 * whether its fact is known. Trigger contacts report floor or side hits to the game and remove the
 * object. A swipe from the input handler pushes it, plays hit effects, and blocks further swipes
 * for a short time. ConvertToFactProp moves the object onto the fact layer, where swipes are
 * ignored until HideFact moves it to the hidden layer.
 */
using UnityEngine;
using System.Collections;

public class Prop : MonoBehaviour {
	
	public FunFact.PropType factType;
	
	public enum Type {
		Poo,
		NotPoo
	}

	/// <summary>
	/// Stored in player prefs under "prop." plus the fact type, with 1 meaning known; the setter
	/// saves at once.
	/// </summary>
	public bool IsKnown {
		get {
			return PlayerPrefs.GetInt ("prop." + factType, 0) == 1;
		}
		set {
			PlayerPrefs.SetInt("prop." + factType, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public Type type = Type.NotPoo;
	public int points = 1;
	
	[Range (0, 10)]
	public float forceMultiplier = 1f;
	
	void OnTriggerEnter (Collider other) {
		
		if (other.CompareTag ("Splash")) {
			Effects.Play (Effects.EffectType.Splash, transform.position, Quaternion.Euler (-90f, 0f, 0f));
		}
		// A side hit both registers the collision, with the floor flag false, and destroys the
		// object below.
		if (other.CompareTag ("FloorCollision") || other.CompareTag ("SideCollision")) {
			Game.RegisterCollision (other.gameObject.CompareTag ("FloorCollision"), this);
			if (type == Type.NotPoo) {
				Effects.Play (Effects.EffectType.X, transform.position);
			}
		}
		if (other.CompareTag ("Destroy") || other.CompareTag ("SideCollision")) {
			Destroy (gameObject);
		}
	}
	
	void OnGameEnded () {
		HideFact ();
	}
	
	void OnSwipe (SwipeDetection.SwipeHit swipeHit) {
		// The swipe handler can send several hits in one step, so the flag lets only the first
		// through until ResetSwiped clears it.
		if (_swiped || gameObject.layer == FactLayer) {
			return;
		}
		
		_swiped = true;
		
		HideFact ();
		
		if (gameObject.rigidbody) {
			// Force grows with level time; for example, a multiplier of 1 and relative time 0.5
			// give an impulse of 15 along the swipe direction.
			gameObject.rigidbody.AddForce (swipeHit.direction.normalized * forceMultiplier * 10f * (1f + Game.LevelRelativeTime), ForceMode.Impulse);
		}
		if (type == Type.Poo) {
			// Wee props are destroyed on the first hit, while other poo props stay and keep
			// moving.
			if (factType == FunFact.PropType.Wee) {
				Effects.Play (Effects.EffectType.WeeHit, swipeHit.position);
				Destroy (gameObject);
			}
			else {
				Effects.Play (Effects.EffectType.PooHit, swipeHit.position);
			}
			Effects.Play (Effects.EffectType.PooSplatter, swipeHit.position);
		}
		else {
			Effects.Play (Effects.EffectType.Hit, swipeHit.position);
		}
		
		StartCoroutine (ResetSwiped ());
	}
	
	IEnumerator ResetSwiped () {
		yield return new WaitForSeconds (0.1f);
		_swiped = false;
	}
	
	void HideFact () {
		if (gameObject.layer == FactLayer) {
			SetLayerRecursively (gameObject, FactHiddenLayer);
		}
	}
	
	public void SetLayerRecursively(GameObject obj, int layer) {
	    obj.layer = layer;
	    foreach (Transform child in obj.transform) {
			SetLayerRecursively (child.gameObject, layer);
		}
	}
	
	/// <summary>
	/// Marks every rigidbody in the hierarchy kinematic so the fact object no longer reacts to
	/// physics.
	/// </summary>
	void SetKinematicRecursively (GameObject obj) {
		if (obj.rigidbody) {
			obj.rigidbody.isKinematic = true;
		}
		foreach (Transform child in obj.transform) {
			SetKinematicRecursively (child.gameObject);
		}
	}
	
	public void ConvertToFactProp () {
		SetLayerRecursively (gameObject, FactLayer);
		SetKinematicRecursively (gameObject);
	}
	
	const int FactLayer = 15;
	const int FactHiddenLayer = 16;
	
	bool _swiped;
}
