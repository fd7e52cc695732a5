using UnityEngine;

/// <summary>
/// Turns mouse drags into swipe hits on layer 16, sent as OnSwipe to the objects that are hit.
/// </summary>
public class SwipeDetection : MonoBehaviour {

	public struct SwipeHit {
		public Vector3 direction;
		public Vector3 position;
	}
	
	bool _swiping;
	Vector3 _lastPosition;
	Vector3 _direction;
	
	public FingerTrail fingerTrail;
	
	void FixedUpdate () {
		// Input is ignored while time is slowed or paused.
		if (Time.timeScale < 1f) {
			return;
		}
		
		if (Input.GetMouseButton (0) && Camera.main != null) {
			// Projects the pointer onto the z = 0 plane by using the camera's distance to that
			// plane.
			var worldPoint = Camera.main.ScreenToWorldPoint (
				new Vector3(Input.mousePosition.x, Input.mousePosition.y, -Camera.main.transform.position.z));
			worldPoint.z = 0f;
			// The first step of a press only records the position, so casts start on the following
			// step.
			if (_swiping) {
				_direction = worldPoint - _lastPosition;
				
				var d = _direction.magnitude;
				
				// Five sphere casts at z from -0.2 to 0.2 cover the depth of the layer. One object
				// may be reported by several of them.
				for (int i = 0; i < 5; i++) {
					var pos = _lastPosition;
					pos.z = -0.2f + i * 0.1f;
					RaycastHit hit;
					if (Physics.SphereCast (pos, 0.125f, _direction.normalized, out hit, d, 1 << 16)) {
						var swipeHit = new SwipeHit ();
						swipeHit.direction = _direction;
						swipeHit.position = hit.point;
						hit.collider.gameObject.SendMessageUpwards ("OnSwipe", swipeHit, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			_lastPosition = worldPoint;
		}
		_swiping = Input.GetMouseButton (0);
		
		transform.position = _lastPosition;
		
		if (fingerTrail) {
			fingerTrail.SetSwiping (_swiping);
		}
	}
}
