/*
 * On game start, sets the panel's alpha to 0 and tweens it to 1 over duration seconds after delay,
 * through the UpdateAlpha callback.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class FadePanel : MonoBehaviour {

	public float delay = 1f;
	public float duration = 1f;

	private UIPanel _panel;

	void Awake()
	{
		_panel = GetComponent<UIPanel>();
	}

	void UpdateAlpha(float alpha)
	{
		_panel.alpha = alpha;
	}

	void OnGameStart() {

		_panel.alpha = 0;
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", duration, "delay", delay, "onupdate", "UpdateAlpha"));
	}
}
