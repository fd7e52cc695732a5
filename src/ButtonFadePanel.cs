/*
 * On click, shows the target panel and tweens its alpha in or out over duration, ignoring time
 * scale, then hides this button's own object.
 */
using UnityEngine;

public class ButtonFadePanel : MonoBehaviour
{
	public GameObject target;
	public float delay;
	public bool fadeIn = true;
	public float duration = 0.7f;

	private void FadeUpdate(float fade)
	{
		// Fade 0.3 gives alpha 0.3 when fading in and 0.7 when fading out.
		target.GetComponent<UIPanel>().alpha = (fadeIn ? fade : 1 - fade);
	}

	private void FadeComplete()
	{
		NGUITools.SetActive(gameObject, false);
	}

	private void OnClick()
	{
		if (target == null)
			return;

		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", duration, "delay", delay, "onupdate", "FadeUpdate", "onupdatetarget", gameObject, 
			"ignoretimescale", true, "oncomplete", "FadeComplete", "oncompletetarget", gameObject));

		NGUITools.SetActive(target, true);

		// This start alpha holds through the delay, until the first FadeUpdate.
		target.GetComponent<UIPanel>().alpha = (fadeIn ? 0 : 1);
	}
}
