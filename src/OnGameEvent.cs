/*
 * Tweens this object to a local position when its chosen event arrives. An object set to
 * OnGameOver also moves on OnGameExit, while one set to OnGameStart moves only when a game starts.
 */
using UnityEngine;

public class OnGameEvent : MonoBehaviour {

	public enum GameEvent {
		OnGameStart,
		OnGameOver
	}
	public GameEvent gameEvent;

	public float delay = 0;
	public Vector3 position;
	public iTween.EaseType easeType = iTween.EaseType.easeInOutCubic;
	public float duration = .7f;

	void Move()
	{
		iTween.MoveTo(gameObject,
		              iTween.Hash("delay", delay, "time", duration, "position", position, "islocal", true, "easeType", easeType));
	}

	void OnGameStart()
	{
		if(gameEvent== GameEvent.OnGameStart)
			Move();
	}

	void OnGameOver()
	{
		if(gameEvent == GameEvent.OnGameOver)
			Move();
	}

	void OnGameExit()
	{
		if(gameEvent == GameEvent.OnGameOver)
			Move();
	}

}
