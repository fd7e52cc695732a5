/*
 * Fades the music out once a game starts, and restarts it at full volume on exit. Each frame the
 * eased volume is multiplied by the music setting, so a setting of 0 keeps the music silent. It
 * ignores the listener volume.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	float _masterVolume = 1f;
	float _targetVolume = 1f;

	void Awake()
	{
		_masterVolume = PlayerPrefs.GetInt("MusicEnabled", 1);
	}

	void Start()
	{
		audio.ignoreListenerVolume = true;
		audio.Play();
	}

	void OnGameExit()
	{
		audio.Stop();
		audio.volume = 1;
		_targetVolume = 1;
		audio.Play();
	}
	
	void OnGameStart()
	{
		_targetVolume = 0f;
	}

	void Update()
	{
		audio.volume = _masterVolume * Mathf.Lerp(audio.volume, _targetVolume, Time.deltaTime * 2);
	}

	void SettingChanged(string setting)
	{
		if(setting.Equals("MusicEnabled"))
		{
			audio.volume = _masterVolume = PlayerPrefs.GetInt(setting, 1);
			return;
		}
	}
}
