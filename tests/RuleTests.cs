/*
 * Rule-level tests that call the game's static helpers and components directly, on hand-built
 * objects, instead of going through player commands. They cover the fact rotation, score clamping,
 * the saved best, the high-score and close bands, the choice of results title, collision scoring
 * and the pipe's response to blockages. Score is read through statics, so each test depends on the
 * Session constructor's reset.
 */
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
		// Eighteen calls in all return the stored index to 0, and the nineteenth returns the first
		// fact again; the -1 default would show that the key is missing.
		for (int i = 0; i < 17; i++)
			FunFact.NextFact();
		Assert.Equal(0, PlayerPrefs.GetInt("GameOverFact", -1));
		Assert.Equal(first, FunFact.NextFact());
	}

	/// <summary>
	/// The best is saved before Score is added, and the points go to the static total.
	/// </summary>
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
		// Adding -3 to 1 clamps to 0 instead of going to -2.
		Play(0, 1);
		Score.AddPoints(-3);
		Assert.Equal(0, Score.Points);
	}

	[Fact]
	public void BestIsSavedOnlyWhenBeaten()
	{
		// With a best of 5 and 3 points, game over keeps 5; three more points make 6, which beats
		// it and is saved.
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
		// With a best of 20: 20 ties and counts as high; 16 is close for a band of 5, and 15 is
		// neither.
		Play(20, 20);
		Assert.True(Score.IsHighScore());
		Assert.False(Score.IsScoreClose(5));
		Score.AddPoints(-4);
		Assert.True(Score.IsScoreClose(5));
		Score.AddPoints(-1);
		Assert.False(Score.IsScoreClose(5) || Score.IsHighScore());
	}

	[Theory]
	[InlineData(5, 5, GameOverTitle.Type.HighScore)]
	[InlineData(10, 5, GameOverTitle.Type.SoClose)]
	[InlineData(20, 5, GameOverTitle.Type.GameOver)]
	public void ExactlyOneResultsTitleShows(int best, int points, GameOverTitle.Type shown)
	{
		Play(best, points);
		// Each title gets its own object and its own OnGameOver, so only the matching type may
		// turn its texture to alpha 1.
		foreach (GameOverTitle.Type type in new[] { GameOverTitle.Type.HighScore, GameOverTitle.Type.SoClose, GameOverTitle.Type.GameOver })
		{
			GameOverTitle title = new GameObject(type.ToString()).AddComponent<GameOverTitle>();
			title.type = type;
			title.gameObject.SendMessage("OnGameOver");
			Assert.Equal(type == shown ? 1 : 0, title.GetComponent<UITexture>().alpha);
		}
	}

	[Fact]
	public void CollisionsScoreOrBlockByPlaceAndType()
	{
		StartGame();
		Prop prop = new GameObject("Prop").AddComponent<Prop>();
		prop.type = Prop.Type.Poo;
		Assert.Contains("sound win", Output(() => Game.RegisterCollision(true, prop)));
		Game.RegisterCollision(false, prop);
		prop.type = Prop.Type.NotPoo;
		Assert.Equal("", Output(() => Game.RegisterCollision(false, prop)));
		// After a poo collision at each place and a silent non-poo collision, the score is 2; the
		// following fail leaves it unchanged.
		Assert.Equal(2, Score.Points);
		Assert.Contains("sound fail", Output(() => Game.RegisterCollision(true, prop)));
		Assert.Equal(2, Score.Points);
		// One blockage reads as 0.2, a fifth of the five blockages that end a game in JobTests.
		Assert.Equal(0.2f, Game.PercentBlocked);
	}

	[Fact]
	public void ThePipeDripsThenShowsPressureThenShakesAsBlockagesGrow()
	{
		// The cast makes a one-element array holding null; a bare Run(null) would pass null as the
		// array itself.
		Run((string)null);
		Pipe pipe = Find("Pipe").GetComponent<Pipe>();
		Vector3 rest = pipe.transform.localPosition;
		// At two blockages there is a drip and the first pressure mark, but the pipe stays at
		// rest; at three the second mark appears and the pipe moves.
		pipe.SetBlockage(2);
		Run("wait 0.1");
		Assert.NotNull(Find("Drip"));
		Assert.NotNull(Find("Pressure1"));
		Assert.Null(Find("Pressure2"));
		Assert.Equal(rest, pipe.transform.localPosition);
		pipe.SetBlockage(3);
		Run("wait 0.1");
		Assert.NotNull(Find("Pressure2"));
		Assert.Null(Find("Pressure3"));
		Assert.NotEqual(rest, pipe.transform.localPosition);
		pipe.SetBlockage(0);
		// Clearing the blockage removes the drip at once, without a wait.
		Assert.Null(Find("Drip"));
	}
}
