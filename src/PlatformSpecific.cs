/*
 * On Awake, destroys its object unless the platform field is AndroidOnly, so objects marked
 * iPhoneOnly are always removed.
 */
using UnityEngine;

public class PlatformSpecific : MonoBehaviour {

	public enum Platform
	{
		iPhoneOnly,
		AndroidOnly
	}

	public Platform platform;

	void Awake()
	{
		bool destroy = false;

		if(platform != Platform.AndroidOnly)
		{
			destroy = true;
		}

		if(destroy)
			Destroy(gameObject);
	}

}
