/*
 * On click, stores the chosen integer under the named PlayerPrefs key and saves it immediately.
 */
using UnityEngine;

public class ButtonSetPlayerPref : MonoBehaviour 
{
	public string setting;
	public int value;

	void OnClick () 
	{
		PlayerPrefs.SetInt( setting, value );
		PlayerPrefs.Save();
	}
} 
