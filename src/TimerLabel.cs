using UnityEngine;

[RequireComponent (typeof (UILabel))]
public class TimerLabel : MonoBehaviour {
	
	UILabel _label;
	
	void Awake () {
		_label = GetComponent <UILabel> ();
	}
	
	void Update () {
		// The seconds are truncated and padded to two digits; for example, 7.9 shows as "0:07".
		_label.text = "0:" + ((int)Game.TimeRemaining).ToString ("00");
	}
}
