/*
 * End-to-end tests that drive the game through Session.Run with player commands (clicks, swipes,
 * waits, sent messages and "show") and then check the printed text, the PlayerPrefs file and the
 * live scene. A null command boots the player, and later Run calls in the same test keep working
 * on that scene, so each test is one ordered sequence over shared state. StartGame and
 * SwipeTheFirstProp build on this to reach play. AProp, OnScreen and Swipe turn a live prop into a
 * swipe command in screen pixels. Outcomes that depend on randomness rest on the seed Session
 * sets, or on one set before StartGame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Session
{
	/// <summary>
	/// Returns the first Prop found on an active object, or null when none is in play; which one is
	/// picked when there are several depends on the order Host.Active yields.
	/// </summary>
	static Prop AProp() { return (Prop)Object.FindObjectOfType(typeof(Prop)); }

	/// <summary>
	/// Screen y grows upward, as in Unity, so a value above Screen.height means the prop is above
	/// the top edge.
	/// </summary>
	static Vector3 OnScreen(Component c) { return Camera.main.WorldToScreenPoint(c.transform.position); }

	/// <summary>
	/// A swipe 300 pixels wide, level at y, centred on at's x.
	/// </summary>
	static string Swipe(Vector3 at, float y) { return "swipe " + (int)(at.x - 150) + " " + (int)y + " " + (int)(at.x + 150) + " " + (int)y; }

	[Fact]
	public void BootShowsOnlyTheMainMenuWithTheSceneSetUp()
	{
		string screen = Run(null, "show");
		Assert.Null(Find("Bootstrap"));
		// The sequence comparison is ordered, so it checks that these two panels are the only live
		// ones and also the order in which they are enumerated.
		Assert.Equal(new[] { "UI", "MainMenu" }, Object.FindObjectsOfType(typeof(UIPanel)).Select(p => p.name));
		Assert.Null(Find("iPhoneBadge"));
		Assert.NotNull(Find("AndroidBadge"));
		Assert.Null(Find("BlurCamera").GetComponent<Blur>());
		// The integer argument is the number of decimal places both values are rounded to, so 3.16
		// must match to two places and the width to three.
		Assert.Equal(3.16f, Find("ToiletBowl").transform.localScale.x, 2);
		Assert.Equal(0.487f, Find("ViewportCamera").GetComponent<Camera>().rect.width, 3);
		Assert.Contains("playing Music volume 1.00", screen);
	}

	[Fact]
	public void FirstPlayOpensTheHowToAndLeavingItStartsTheGame()
	{
		// The how-to is visited through Learn first, yet this first Play still opens it (page 1
		// with an ExitToGame widget), and the seen flag is written to the prefs file by then.
		string howTo = Run(null, "click Learn", "wait 1", "click ExitToMenu", "wait 1", "click Play", "show");
		Assert.Contains("label Page: 1 of 16", howTo);
		Assert.Contains("widget ExitToGame", howTo);
		Assert.Contains("HowToSeen=1", File.ReadAllText(prefs));
		string game = Run("click ExitToGame", "wait 2.5", "show");
		Assert.Contains("sound splash", game);
		Assert.Contains("panel HUD alpha 1.00\n", game);
		Assert.Contains("label Timer: 0:27", game);
		Assert.Equal(-1.2f, Find("Water").transform.localPosition.y, 3);
		Assert.Equal(-750, Find("Logo").transform.localPosition.y, 3);
		Assert.True(Find("Letter1").transform.position.y < 0);
		Find("FingerTrail").GetComponent<FingerTrail>().SetSwiping(true);
		Assert.Equal(0.3f, Find("FingerTrail").GetComponent<TrailRenderer>().time);
		// Compare with the test that returns to the menu, where the music is back at volume 1.
		Assert.True(Find("Music").GetComponent<AudioSource>().volume < 0.1f);
	}

	[Fact]
	public void PropsSpawnAboveTheScreenAndFallFasterAsTimeGoesOn()
	{
		StartGame();
		// The first spawn sound arrives within 1.1 s of play, and the prop starts above the
		// visible area.
		string spawned = Run("wait 1.1");
		Assert.Contains("sound spawn", spawned);
		Assert.True(OnScreen(AProp()).y > Screen.height);
		Run("wait 4");
		// Only the absolute level is checked: after about 5.1 s of play, gravity must point down
		// harder than 5.5; the starting value is not compared.
		Assert.True(Physics.gravity.y < -5.5f);
	}

	/// <summary>
	/// Starts a game on a seed whose first prop is a poo or a wee, and swipes across it.
	/// </summary>
	string SwipeTheFirstProp(int seed, out Prop prop)
	{
		// Set after the Session constructor's seed of 3, so this seed decides which prop comes
		// first.
		UnityEngine.Random.seed = seed;
		StartGame();
		Run("wait 1.6");
		prop = AProp();
		Vector3 at = OnScreen(prop);
		// The swipe passes 30 pixels below the prop's screen centre, because screen y increases
		// upward.
		return Run(Swipe(at, at.y - 30));
	}

	[Theory]
	[InlineData(12, "squelch")]
	[InlineData(8, "splosh")]
	public void SwipingAPooKnocksItAwayAndAWeeVanishesBothLeavingASplatterThatFades(int seed, string sound)
	{
		Prop prop;
		Assert.Contains("sound " + sound, SwipeTheFirstProp(seed, out prop));
		// With seed 8 the wee is destroyed, and prop == null holds through the overloaded equality
		// on destroyed objects; with seed 12 the poo is knocked right at more than 5 units a
		// second.
		Assert.True(sound == "splosh" ? prop == null : prop.rigidbody.velocity.x > 5);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("PooSplat"));
		Run("wait 3.5");
		// After 3.5 s the hit effect clone and every splat tagged PooSplat must be gone.
		Assert.Null(Find("PooHit(Clone)"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("PooSplat"));
	}

	[Fact]
	public void LandingPropsScoreOrBlockThePipe()
	{
		StartGame();
		string landed = Run("wait 8", "show");
		Assert.Contains("sound win", landed);
		Assert.Contains("sound fail", landed);
		// The trailing newline pins the whole number, so a label of 12 can't satisfy an expected
		// 1.
		Assert.Contains("label Score: " + Score.Points + "\n", landed);
		Assert.NotNull(Find("Drip"));
	}

	[Fact]
	public void TheFifthBlockageEndsTheGameWithTheResults()
	{
		StartGame();
		string over = Run("wait 40", "send Splatter PlayParticleEffect 1", "send Splatter PlayParticleEffect 2");
		Assert.Contains("sound fail music", over);
		// Splitting on "sound fail\n" gives one more piece than there are matches, so 6 pieces
		// mean 5 blockages; the newline keeps "sound fail music" from counting.
		Assert.Equal(5, over.Split("sound fail\n").Length - 1);
		Assert.DoesNotContain("error", over);
		Assert.NotNull(Find("SplatBurst"));
		Assert.Empty(Object.FindObjectsOfType(typeof(Prop)));
		// Exactly one of the three results titles may be at full alpha.
		Assert.Single(new[] { "HighScoreTitle", "SoCloseTitle", "GameOverTitle" }, t => Find(t).GetComponent<UITexture>().alpha == 1);
		Assert.Contains("player.highscore=" + Score.Points, File.ReadAllText(prefs));
		Assert.Contains("GameOverFact=1", File.ReadAllText(prefs));
		Assert.NotEqual("", Find("FactLabel").GetComponent<UILabel>().text);
		// Uses the implicit bool on Object: the menu camera must exist and the HUD camera must not
		// be active.
		Assert.True(Find("MenuCamera") && !Find("HUDCamera"));
	}

	[Fact]
	public void PauseHoldsTimePropsAndSwipesUntilResumed()
	{
		StartGame();
		string paused = Run("wait 1.5", "click PauseButton", "wait 1", "show");
		Prop prop = AProp();
		Vector3 before = prop.transform.position, at = OnScreen(prop);
		paused += Run(Swipe(at, at.y), "show");
		Assert.Equal(before, prop.transform.position);
		Assert.DoesNotContain("sound hit", paused);
		// The timer reads 0:28 in both shows, before and after the swipe, so a second of pause did
		// not move it.
		Assert.Equal(2, paused.Split("label Timer: 0:28").Length - 1);
		Assert.NotNull(Find("BlurCamera"));
		// After Resume and one second, the timer has advanced and the blur camera is gone again.
		Assert.Contains("label Timer: 0:27", Run("click Resume", "wait 1", "show"));
		Assert.Null(Find("BlurCamera"));
	}

	[Fact]
	public void MenuClearsTheGameAndASecondGameReachesItsResults()
	{
		Prop prop;
		SwipeTheFirstProp(12, out prop);
		// The checks run without any wait, so props and splats are cleared as soon as the menu is
		// chosen.
		Run("click PauseButton", "click PauseMenu");
		Assert.Empty(Object.FindObjectsOfType(typeof(Prop)));
		Assert.Empty(GameObject.FindGameObjectsWithTag("PooSplat"));
		// After 3 s the menu state is restored: the water is back down at -3, the letters are up
		// at 1.8 and the music is at full volume.
		string menu = Run("wait 3", "show");
		Assert.Contains("widget Play", menu);
		Assert.DoesNotContain("label Timer", menu);
		Assert.Equal(-3, Find("Water").transform.localPosition.y, 3);
		Assert.Equal(1.8f, Find("Letter1").transform.localPosition.y, 3);
		Assert.Equal(1, Find("Music").GetComponent<AudioSource>().volume);
		// The Results panel is seen at alpha 1 after the second game, then at 0 once ResultsMenu
		// is clicked and a second has passed.
		string second = Run("click Play", "wait 40", "show", "click ResultsMenu", "wait 1", "show");
		Assert.Contains("sound fail music", second);
		Assert.Contains("panel Results alpha 1.00", second);
		Assert.Contains("panel Results alpha 0.00", second);
	}

	[Fact]
	public void TheFactBrowserPagesThroughThePropsAndStopsAtEachEnd()
	{
		string first = Run(null, "click Learn", "show");
		Assert.Contains("label Page: 1 of 16", first);
		Assert.Contains("prop Toilet(Clone)", first);
		Assert.Contains("widget Good", first);
		Assert.DoesNotContain("widget Prev", first);
		// Fifteen clicks take page 1 to 16; the extra NextFact sent on the last page must leave it
		// at 16.
		string last = Run(Enumerable.Repeat("click Next", 15).Concat(new[] { "send Facts NextFact", "show" }).ToArray());
		Assert.Contains("label Page: 16 of 16", last);
		Assert.Contains("label FactTitle: Oil and poo don't mix!", last);
		Assert.Contains("widget Bad", last);
		Assert.DoesNotContain("widget Next", last);
		// Paging replaces the shown prop rather than adding one.
		Assert.Single(Object.FindObjectsOfType(typeof(Prop)));
		// Sixteen steps back from page 16 are one more than needed, so page 1 must also hold.
		Assert.Contains("label Page: 1 of 16", Run(Enumerable.Repeat("send Facts PreviousFact", 16).Concat(new[] { "show" }).ToArray()));
		Run("click ExitToMenu");
		Assert.Empty(Object.FindObjectsOfType(typeof(Prop)));
	}

	[Fact]
	public void OptionsTogglesSilenceSoundAndMusic()
	{
		string options = Run(null, "click OptionsButton", "click SoundToggle", "click MusicToggle", "show", "click CloseOptions", "wait 1");
		Assert.Contains("SoundEnabled=0", File.ReadAllText(prefs));
		Assert.Contains("MusicEnabled=0", File.ReadAllText(prefs));
		Assert.Contains("widget SoundToggleOff", options);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Find("Music").GetComponent<AudioSource>().volume);
		Assert.DoesNotContain("widget CloseOptions", Run("show"));
		// With both toggles off, a whole game start prints no sound line at all.
		Assert.DoesNotContain("sound", Run("click Play", "click ExitToGame", "wait 3"));
	}

	[Fact]
	public void LearnMoreAndShareOpenTheirPages()
	{
		string urls = Run(null, "click LearnMore", "click Play", "click ExitToGame", "wait 40", "click ShareTwitter", "click ShareFacebook");
		Assert.Contains("open URL http://water-utility.example/Education/\n", urls);
		// The score is placed into URL-encoded share text, with spaces written as %20.
		Assert.Contains("open URL https://twitter.com/intent/tweet?text=I%20just%20saved%20" + Score.Points + "%20items", urls);
		// The page link inside the share URL is itself percent-encoded, since it is passed as a
		// query value.
		Assert.Contains("open URL https://www.facebook.com/sharer/sharer.php?u=http%3A%2F%2Fwater-utility.example%2FEducation%2F&quote=I%20just%20saved%20"
			+ Score.Points + "%20items", urls);
	}

	[Fact]
	public void TheBestScoreIsShownAfterARestart()
	{
		StartGame();
		Run("wait 40");
		int best = Score.HighScore;
		Assert.True(best > 0);
		// Host.Reset clears the scene; the saved prefs are copied to a new file so that the fresh
		// boot reads the best score only from what was saved.
		Host.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
		File.Copy(prefs, PlayerPrefs.path, true);
		Assert.Contains("label MenuBest: BEST: " + best + "\n", Run(null, "show"));
	}
}
