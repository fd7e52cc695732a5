using UnityEngine;

/// <summary>
/// Keeps the current score and the saved high score behind static accessors that use the one
/// instance set in Awake.
/// </summary>
public class Score : MonoBehaviour {
	
	static Score _instance;
	
	int _score;
	
	int _highscore;
	
	public static int Points {
		get {
			return _instance._score;
		}
	}
	
	public static int HighScore {
		get {
			return _instance._highscore;
		}
		set {
			_instance._highscore = value;
			PlayerPrefs.SetInt ("player.highscore", value);
			PlayerPrefs.Save ();
		}
	}
	
	void Awake () {
		_instance = this;
		
		_highscore = PlayerPrefs.GetInt ("player.highscore", 0);
	}
	
	void OnGameStart () {
		_score = 0;
	}
	
	void OnGameOver () {
		// Uses the HighScore setter so that a new best score is saved to player prefs.
		if (_score > HighScore) {
			HighScore = _score;
		}
	}
	
	void AdjustScore (int amount) {
		// Score never goes below zero; for example, 3 plus -5 gives 0.
		_score = Mathf.Max (0, _score + amount);
		
		Broadcast.All ("ScoreUpdated", _score);
	}
	
	public static bool IsHighScore () {
		return Points >= HighScore;
	}
	
	public static bool IsScoreClose (int closeness) {
		// With a high score of 100 and a closeness of 10, 95 counts as close but 90 does not.
		return !IsHighScore () && Points > (HighScore - closeness);
	}
	
	public static void AddPoints (int points) {
		_instance.AdjustScore (points);
	}
}
