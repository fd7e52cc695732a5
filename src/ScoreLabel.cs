using UnityEngine;

[RequireComponent (typeof (UILabel))]
public class ScoreLabel : MonoBehaviour {
	
	UILabel _label;
	public bool highScore;
	
	void Awake () {
		_label = GetComponent <UILabel> ();
	}
	
	/// <summary>
	/// Writes the label every frame, showing either "BEST: " with the high score or the current
	/// points.
	/// </summary>
	void Update () {
		if (highScore) {
			_label.text = "BEST: " + Score.HighScore.ToString ();
		}
		else {
			_label.text = Score.Points.ToString ();
		}
	}
}
