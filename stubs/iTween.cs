// Stand-in for iTween: ValueTo and MoveTo run as a component on the target and call back by
// SendMessage. Keys are matched without regard to case. Without an easetype the tween is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeInOutCubic }

	Hashtable _args;
	bool _move, _started;
	float _elapsed;
	Vector3 _from;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args) { target.AddComponent<iTween>()._args = args; }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween._args = args;
		tween._move = true;
	}

	float Get(string key, float otherwise) { return _args.Contains(key) ? Convert.ToSingle(_args[key]) : otherwise; }

	bool Is(string key) { return _args.Contains(key) && (bool)_args[key]; }

	void Update()
	{
		_elapsed += Is("ignoretimescale") ? Time.unscaledDeltaTime : Time.deltaTime;
		float delay = Get("delay", 0);
		if (_elapsed < delay) return;
		float t = Mathf.Clamp01((_elapsed - delay) / Get("time", 1));
		// With no easetype this stays linear, unlike iTween, whose default is easeOutExpo.
		float eased = t;
		if (_args.Contains("easetype"))
			eased = (EaseType)_args["easetype"] == EaseType.easeInQuad ? t * t : t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
		if (_move)
		{
			if (!_started) _from = Is("islocal") ? transform.localPosition : transform.position;
			_started = true;
			Vector3 position = Vector3.Lerp(_from, (Vector3)_args["position"], eased);
			if (Is("islocal")) transform.localPosition = position;
			else transform.position = position;
		}
		else
			Send("onupdate", Mathf.Lerp(Get("from", 0), Get("to", 1), eased));
		if (t < 1) return;
		Send("oncomplete", null);
		Destroy(this);
	}

	void Send(string key, object value)
	{
		if (!_args.Contains(key)) return;
		GameObject target = _args[key + "target"] as GameObject ?? gameObject;
		target.SendMessage((string)_args[key], value, SendMessageOptions.DontRequireReceiver);
	}
}
