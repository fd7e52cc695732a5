using UnityEngine;

public class ToiletBowl : MonoBehaviour {

	void Start () {
		var baseWidth = 1.7777778f;
		// Width follows the camera aspect; for example, an aspect of 1.5 gives an x scale of about
		// 2.67.
		transform.localScale = new Vector3 (Camera.main.aspect * baseWidth, 1f, 1f);
	}
}
