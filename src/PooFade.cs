/*
 * Holds full alpha for delay seconds, then fades linearly to zero over fadeTime and destroys the
 * object; the tint alpha peaks at 0.5.
 */
using UnityEngine;

public class PooFade : MonoBehaviour {

	public float delay = 1;
	public float fadeTime = 2;
	
	float timer;

	void Start()
	{
		timer = delay + fadeTime;
	}

	void Update () {

		timer -= Time.deltaTime;

		float alpha = 1;

		if(timer < fadeTime)
		{
			alpha = (timer / fadeTime) ;
		}

		renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, alpha * 0.5f));

		if(timer < 0)
		{
			Destroy(gameObject);
		}
	}
}
