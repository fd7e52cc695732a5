using UnityEngine;

/// <summary>
/// Attaching this script to a camera will parent anything drawn by that camera
/// to its visible rectangle. Can be handy if you have multiple cameras = ones
/// representing gameplay, and others representing the UI.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so bottomRight gives the rect's bottom. Example: 1000x500
			// screen, v0=(100,400), v1=(600,150) gives (0.1, 0.3, 0.5, 0.5).
			Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height,
				(v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);

			// Orthographic size scales with the height fraction, so on-screen scale matches the
			// full-screen camera.
			float ps = fullSize * rect.height;
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != ps) mCam.orthographicSize = ps;
		}
	}
}
