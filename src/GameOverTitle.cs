/*
 * Shows one of three game-over titles by setting its alpha. HighScore and SoClose show when their
 * Score check passes, and GameOver shows only when neither check passes.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class GameOverTitle : MonoBehaviour {

	public enum Type
	{
		HighScore,
		SoClose,
		GameOver
	}

	private UITexture _texture;

	public Type type;

	void Awake()
	{
		_texture = GetComponent<UITexture>();
	}

	void OnGameOver()
	{
		if(type == Type.HighScore)
		{
			_texture.alpha = Score.IsHighScore() ? 1 : 0;
		}
		else if(type == Type.SoClose)
		{
			_texture.alpha = Score.IsScoreClose(10) ? 1 : 0;
		}
		else
		{
			_texture.alpha = Score.IsScoreClose(10) || Score.IsHighScore() ? 0 : 1;
		}
	}
}
