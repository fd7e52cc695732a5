/*
 * Controls the round through static members that read the single instance set in Awake. While the
 * state is InGame, Update advances the level timer up to gameLength and moves gravity from
 * startGravity to endGravity by the elapsed fraction. It ends the round once more than four
 * blockages have built up. RegisterCollision scores points or adds blockages from prop impacts.
 * The start, splatter and exit handlers reset splats, props, blockage and timer through Cleanup.
 */
using UnityEngine;
using System;

public class Game : MonoBehaviour {

	private static Game _instance;

	public AudioClip[] failSounds;
	public AudioClip[] winSounds;
	public AudioClip failMusic;
	public AudioClip winMusic;

	public GameObject blurCamera;

	public enum State
	{
		MainMenu,
		InGame,
		Paused,
		Results
	};

	private State _state = State.MainMenu;

	private float _levelTimer;

	private int _blockage = 0;

	public Pipe pipe;

	public GameObject exitButton;

	public static float LevelRelativeTime
 	{
		get
		{
			return Mathf.Clamp01(_instance._levelTimer / _instance.gameLength);
		}
	}

	public static float LevelForceScale
	{
		get
		{
			// Ratio of the current gravity to the starting gravity: with the defaults it runs from
			// 1 at the start of a round to 2 once gravity reaches -10.
			return Physics.gravity.y / _instance.startGravity;
		}
	}

	public static float TimeRemaining
	{
		get
		{
			return _instance.gameLength - _instance._levelTimer;
		}
	}

	public float gameLength = 30f;
	public float startGravity = -5f;
	public float endGravity = -10f;

	void Awake()
	{
		_instance = this;
		AudioListener.volume = PlayerPrefs.GetInt("SoundEnabled", 1);
	}

	void PlayRandomSound(bool win)
	{
		if(!IsActive) return;

		if(win)
			audio.PlayOneShot(winSounds[UnityEngine.Random.Range(0, winSounds.Length)], AudioListener.volume);
		else
			audio.PlayOneShot(failSounds[UnityEngine.Random.Range(0, failSounds.Length)], AudioListener.volume);
	}

	public static void RegisterCollision(bool isFloor, Prop prop)
	{
		// Poo landing on the floor, or a non-poo item hitting anything other than the floor,
		// scores points, and only the floor case plays a win sound. A non-poo item reaching the
		// floor adds a blockage instead.
		if((isFloor && prop.type == Prop.Type.Poo)
		    || (!isFloor && prop.type == Prop.Type.NotPoo))
		{
			Score.AddPoints(prop.points);
			if(isFloor) _instance.PlayRandomSound(true);
		}
		else if(isFloor && prop.type == Prop.Type.NotPoo)
		{
			_instance.AddBlockage();
			_instance.PlayRandomSound(false);
		}
	}
	
	void AddBlockage()
	{
		_blockage += 1;
		pipe.SetBlockage(_blockage);
	}
	
	public static float PercentBlocked
	{
		get
		{
			// Five blockages read as 1.0; Pipe eases its flow shader speed toward this value.
			return _instance._blockage / 5f;
		}
	}

	void Update()
	{
		if(_state != State.InGame) return;

		_levelTimer += Time.deltaTime;

		if(_levelTimer > gameLength)
		{
			_levelTimer = gameLength;
		}

		// Checked every frame while InGame; the fail music and OnGameEnded happen only once
		// because the state switches to Results right here.
		if(_blockage > 4)
		{	
			audio.PlayOneShot(failMusic, AudioListener.volume);
			Broadcast.All("OnGameEnded");
			_state = State.Results;
		}

		Physics.gravity = new Vector3(0f, startGravity + (endGravity - startGravity) * LevelRelativeTime, 0);
	}

	public static bool IsActive
	{
		get
		{
			return _instance._state == State.InGame;
		}

	}

	void OnGameStart()
	{
		_state = State.InGame;
		Cleanup();
	}

	public static void SetBlurEnabled(bool enabled)
	{
		_instance.blurCamera.SetActive(enabled);
	}

	void Cleanup()
	{
		ResumeGame();

		GameObject[] pooSplats = GameObject.FindGameObjectsWithTag("PooSplat");
		foreach (var p in pooSplats)
		{
			Destroy(p);
		}

		GameObject[] oldProps = GameObject.FindGameObjectsWithTag("Prop");
		foreach (var prop in oldProps)
		{
			Destroy(prop);
		}

		_blockage = 0;
		pipe.SetBlockage(0);
		_levelTimer = 0;
	}

	void OnSplatter()
	{
		//show exit.
		exitButton.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);

		_state = State.Results;
		Cleanup();

		blurCamera.SetActive(true);
	}

	void PauseGame()
	{
		Time.timeScale = 0;
		blurCamera.SetActive(true);
	}

	void ResumeGame()
	{
		Time.timeScale = 1;
		blurCamera.SetActive(false);
	}

	void OnGameExit()
	{
		Cleanup();
		_state = State.MainMenu;
	}

	void ShowOptions()
	{
		blurCamera.SetActive(true);
	}

	void HideOptions()
	{
		blurCamera.SetActive(false);
	}

	void SettingChanged(string setting)
	{
		if(setting.Equals("SoundEnabled"))
		{
			AudioListener.volume = PlayerPrefs.GetInt(setting, 1);
			return;
		}
	}
}
