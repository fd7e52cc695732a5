using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests : Session
{
	[Fact]
	public void NextFactAdvancesWrapsAfterTheLastAndPersists()
	{
		string first = FunFact.NextFact();
		Assert.Contains("GameOverFact=1", File.ReadAllText(prefs));
		for (int i = 0; i < 17; i++)
			FunFact.NextFact();
		Assert.Equal(0, PlayerPrefs.GetInt("GameOverFact", -1));
		Assert.Equal(first, FunFact.NextFact());
	}

	static GameObject Play(int best, int points)
	{
		PlayerPrefs.SetInt("player.highscore", best);
		var game = new GameObject("Game");
		game.AddComponent<Score>();
		Score.AddPoints(points);
		return game;
	}

	[Fact]
	public void ScoreNeverDropsBelowZero()
	{
		Play(0, 1);
		Score.AddPoints(-3);
		Assert.Equal(0, Score.Points);
	}

	[Fact]
	public void BestIsSavedOnlyWhenBeaten()
	{
		GameObject game = Play(5, 3);
		game.SendMessage("OnGameOver");
		Assert.Equal(5, Score.HighScore);
		Score.AddPoints(3);
		game.SendMessage("OnGameOver");
		Assert.Contains("player.highscore=6", File.ReadAllText(prefs));
	}

	[Fact]
	public void ATieIsAHighScoreAndCloseIsTheBandJustBelowTheBest()
	{
		Play(20, 20);
		Assert.True(Score.IsHighScore());
		Assert.False(Score.IsScoreClose(5));
		Score.AddPoints(-4);
		Assert.True(Score.IsScoreClose(5));
		Score.AddPoints(-1);
		Assert.False(Score.IsScoreClose(5) || Score.IsHighScore());
	}
}
