using UnityEngine;

/// <summary>
/// Shows the "off" object while the named setting is 0, with a missing setting treated as 1.
/// </summary>
public class ToggleSetting : MonoBehaviour {

	public string setting;
	public GameObject off;
	
	void Update () {
		off.SetActive (PlayerPrefs.GetInt (setting, 1) == 0);
	}
	
	void OnClick () {
		// Abs(v - 1) swaps 1 and 0, then the setting name is broadcast.
		PlayerPrefs.SetInt (setting, Mathf.Abs (PlayerPrefs.GetInt (setting, 1) - 1));
		PlayerPrefs.Save ();
		Broadcast.All ("SettingChanged", setting);
	}
}
