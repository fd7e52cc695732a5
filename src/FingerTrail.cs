/*
 * Shows the finger trail only while swiping during a game. Awake saves the trail's configured time
 * and sets it to 0, game start restores it, and each of the three end handlers zeroes it again and
 * blocks SetSwiping.
 */
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class FingerTrail : MonoBehaviour {

	private TrailRenderer _trailRenderer;

	private float _initialTime;

	private bool _gameOver = true;

	void Awake()
	{
		_trailRenderer = GetComponent<TrailRenderer>();
		_initialTime = _trailRenderer.time;
		_trailRenderer.time = 0f;
	}

	void OnGameStart()
	{
		_trailRenderer.time = _initialTime;
		_gameOver = false;
	}

	void OnGameOver()
	{
		_trailRenderer.time = 0f;	
		_gameOver = true;
	}
	
	void OnGameEnded()
	{
		_trailRenderer.time = 0f;	
		_gameOver = true;
	}
	
	void OnGameExit()
	{
		_trailRenderer.time = 0f;	
		_gameOver = true;
	}

	public void SetSwiping(bool isSwiping)
	{
		if(_gameOver) return;

		_trailRenderer.time = isSwiping ? _initialTime : 0;
	}
}
