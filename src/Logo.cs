/*
 * On game start, eases the logo from its saved local position down to local y -750 over one
 * second.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	Vector3 _startPosition;

	void Awake()
	{
		_startPosition = transform.localPosition;
	}

	void OnGameStart()
	{
		Vector3 destinationPosition = new Vector3(_startPosition.x, -750f, _startPosition.z);
		iTween.MoveTo(gameObject, iTween.Hash("time", 1f, "position", destinationPosition, "isLocal", true, "easetype", iTween.EaseType.easeInQuad));
	}

}
