/*
 * Strips the Blur component from its camera when IsSupportedDevice returns false, and lets other
 * code show or hide the blur camera's object.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class BlurCamera : MonoBehaviour
{
	private void Start()
	{
		if(!IsSupportedDevice() && GetComponent<Blur>() != null)
		{
			Destroy(GetComponent<Blur>());
		}
	}

	public static bool IsSupportedDevice()
	{
		return false;
	}

	public static void SetBlurEnabled(bool enabled)
	{
		// Nothing happens if no BlurCamera is found.
		BlurCamera blurCamera = FindObjectOfType(typeof(BlurCamera)) as BlurCamera;
		if(blurCamera)
		{
			blurCamera.gameObject.SetActive(enabled);
		}
	}
}
