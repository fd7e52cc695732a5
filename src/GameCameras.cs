/*
 * Switches between in-game and menu camera objects, enabling one set and disabling the other;
 * Start enters the in-game setup directly.
 */
using UnityEngine;

public class GameCameras : MonoBehaviour {

	public GameObject[] inGameCameras;
	public GameObject[] menuCameras;

	void Start()
	{
		OnGameStart();
	}

	void SetIngame(bool ingame)
	{
		foreach(var c in inGameCameras)
		{
			c.SetActive(ingame);
		}

		foreach(var c in menuCameras)
		{
			c.SetActive(!ingame);
		}
	}

	void OnGameStart()
	{
		SetIngame(true);
	}

	void OnGameOver()
	{
		SetIngame(false);
	}
}
