using UnityEngine;

/// <summary>
/// While the mouse is held, moves this object to the pointer at 10 units in front of the camera.
/// </summary>
public class SwipeTest : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		if (Input.GetMouseButton (0) && Camera.main != null) {
			var p = Camera.main.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
			transform.position = p;
		}
	}
}
