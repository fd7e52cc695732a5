// The game's scene, built in code from the real classes of src/ with their fields set as the scene
// file would set them. Art and sounds are blank, named placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds every object of the game in code. Host.Load runs Build with its loading flag set, and
/// during that time Host.Wake does nothing. Only after Build returns does Load wake each root
/// object, so fields set after AddComponent are already in place when Awake runs.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Sets the parent before localPosition, so x, y and z count from the parent. A null parent
	/// leaves a root object, e.g. ViewTopLeft at (-2, 2.5, 0).
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Templates for later copies (props, hit effects and splats) get isPrefab set, unlike the
	/// objects Make returns. Host.Clone names a copy after its original plus "(Clone)".
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject go = Make(name);
		go.isPrefab = true;
		return go;
	}

	/// <summary>
	/// Each name becomes a blank AudioClip holding only that name, which is what the AudioSource
	/// stub prints for a one-shot that is heard. E.g. Clips("flush")[0] prints "sound flush".
	/// </summary>
	static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip { name = n }).ToArray(); }

	/// <summary>
	/// A trigger box of the given width and height in world units, 4 deep in z, tagged with its
	/// role. E.g. Floor is 20 by 0.2 at y -2.3.
	/// </summary>
	static GameObject Trigger(string name, string tag, GameObject parent, float x, float y, float width, float height)
	{
		GameObject go = Make(name, parent, x, y);
		go.tag = tag;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(width, height, 4);
		return go;
	}

	/// <summary>
	/// The good flag alone picks the Prop.Type: Wee made with good true becomes Prop.Type.Poo, and
	/// Apple made with false becomes NotPoo. The factType is kept separately and also names the
	/// template. Each prop is a 0.4 cube on layer 16 with a Rigidbody.
	/// </summary>
	static GameObject MakeProp(FunFact.PropType factType, bool good)
	{
		GameObject go = Prefab(factType.ToString());
		go.tag = "Prop";
		go.layer = 16;
		Prop prop = go.AddComponent<Prop>();
		prop.factType = factType;
		prop.type = good ? Prop.Type.Poo : Prop.Type.NotPoo;
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
		return go;
	}

	/// <summary>
	/// Without a parent the effect is a template; with one it is a child of a scene object, as for
	/// the pipe's and the splatter's effects, which Build then switches off. A null sound adds no
	/// RandomSound, as for Cross.
	/// </summary>
	static GameObject Effect(string name, string sound, GameObject parent = null)
	{
		GameObject go = parent == null ? Prefab(name) : Make(name, parent);
		go.AddComponent<ParticleSystem>().duration = 0.5f;
		if (sound != null) go.AddComponent<RandomSound>().audioClips = Clips(sound);
		return go;
	}

	static GameObject PooSplat(string name)
	{
		GameObject go = Prefab(name);
		go.tag = "PooSplat";
		go.AddComponent<Renderer>();
		go.AddComponent<PooFade>();
		return go;
	}

	static GameObject Panel(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UIPanel>();
		return go;
	}

	static GameObject Button(string name, GameObject panel)
	{
		GameObject go = Make(name, panel);
		go.AddComponent<UISlicedSprite>();
		return go;
	}

	static UILabel Label(string name, GameObject panel)
	{
		return Make(name, panel).AddComponent<UILabel>();
	}

	/// <summary>
	/// Adds a ScoreLabel with highScore set; the HUD's Score label gets a ScoreLabel without it.
	/// </summary>
	static void Best(string name, GameObject panel)
	{
		Label(name, panel).gameObject.AddComponent<ScoreLabel>().highScore = true;
	}

	static void Fade(GameObject button, GameObject target, bool fadeIn)
	{
		ButtonFadePanel fade = button.AddComponent<ButtonFadePanel>();
		fade.target = target;
		fade.fadeIn = fadeIn;
	}

	static void Send(GameObject button, string message)
	{
		button.AddComponent<BroadcastButton>().message = message;
	}

	/// <summary>
	/// All six fields are copied as given, nulls included. The Options and Resume buttons pass an
	/// empty setting and a null true target and message, so only the false pair is filled.
	/// </summary>
	static void Conditional(GameObject button, string setting, GameObject trueTarget, string trueMessage, GameObject targetIfFalse, string messageIfFalse)
	{
		ButtonConditional conditional = button.AddComponent<ButtonConditional>();
		conditional.setting = setting;
		conditional.trueTarget = trueTarget;
		conditional.trueMessage = trueMessage;
		conditional.targetIfFalse = targetIfFalse;
		conditional.messageIfFalse = messageIfFalse;
	}

	/// <summary>
	/// Each call adds a separate OnGameEvent, so a panel given two slides carries two. Only y is
	/// set, and -1000 lies beyond the 360 pixels from centre that Player.InView accepts on a
	/// 720-high screen.
	/// </summary>
	static void Slide(GameObject panel, OnGameEvent.GameEvent gameEvent, float y)
	{
		OnGameEvent slide = panel.AddComponent<OnGameEvent>();
		slide.gameEvent = gameEvent;
		slide.position = new Vector3(0, y, 0);
	}

	static void Share(string name, SocialMediaButton.Platform platform, SocialMediaButton.Type type, GameObject panel)
	{
		SocialMediaButton share = Button(name, panel).AddComponent<SocialMediaButton>();
		share.platform = platform;
		share.type = type;
	}

	/// <summary>
	/// The off sprite is a child button named after the toggle plus "Off", e.g. SoundToggleOff, and
	/// is handed to ToggleSetting.
	/// </summary>
	static void Toggle(string name, string setting, GameObject panel)
	{
		GameObject toggle = Button(name, panel);
		ToggleSetting toggleSetting = toggle.AddComponent<ToggleSetting>();
		toggleSetting.setting = setting;
		toggleSetting.off = Button(name + "Off", toggle);
	}

	/// <summary>
	/// Builds in a fixed order: world, props, effects, UI, then the Game object. Game's fields
	/// point back at objects made earlier (blur camera, pipe, exit button), so those must already
	/// exist in the code above it.
	/// </summary>
	public static void Build()
	{
		// The world: cameras, toilet, water, title, pipe and the triggers the props fall through.
		GameObject mainCamera = Make("Main Camera", null, 0, 0.5f, -4);
		// Camera.main finds the first active object with this tag that has a Camera, and
		// Player.Show maps prop positions to the screen through it.
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		GameObject blurCamera = Make("BlurCamera");
		blurCamera.AddComponent<BlurCamera>();
		blurCamera.AddComponent<Blur>();
		GameObject viewport = Make("ViewportCamera");
		UIViewport uiViewport = viewport.AddComponent<UIViewport>();
		uiViewport.topLeft = Make("ViewTopLeft", null, -2, 2.5f).transform;
		uiViewport.bottomRight = Make("ViewBottomRight", null, 2, -1.5f).transform;
		GameCameras gameCameras = Make("GameCameras").AddComponent<GameCameras>();
		gameCameras.inGameCameras = new[] { Make("HUDCamera", gameCameras.gameObject) };
		gameCameras.menuCameras = new[] { Make("MenuCamera", gameCameras.gameObject) };
		// Each list holds one object, and every camera object gets its Camera only after it is
		// listed.
		foreach (GameObject c in gameCameras.inGameCameras.Concat(gameCameras.menuCameras))
			c.AddComponent<Camera>();

		Make("ToiletBowl", null, 0, -1).AddComponent<ToiletBowl>();
		Make("BackgroundPipes", null, 0, 0, 2).AddComponent<BackgroundPipes>().gameObject.AddComponent<Renderer>();
		Make("iPhoneBadge").AddComponent<PlatformSpecific>().platform = PlatformSpecific.Platform.iPhoneOnly;
		Make("AndroidBadge").AddComponent<PlatformSpecific>().platform = PlatformSpecific.Platform.AndroidOnly;

		GameObject water = Make("Water", null, 0, -3);
		Water waterMover = water.AddComponent<Water>();
		// The water is made at y -3, the same value as menuHeight; ingameHeight is the other level
		// it is given.
		waterMover.menuHeight = -3;
		waterMover.ingameHeight = -1.2f;
		waterMover.onStartSound = Clips("flush")[0];
		// As a child at the water's origin, the Splash trigger sits wherever the Water object
		// sits.
		Trigger("Splash", "Splash", water, 0, 0, 20, 0.1f);
		Trigger("Floor", "FloorCollision", null, 0, -2.3f, 20, 0.2f);
		// Side walls stand at x -5 and 5, each 20 tall, and the Destroy trigger lies at y -4,
		// below the floor at -2.3.
		Trigger("SideLeft", "SideCollision", null, -5, 0, 0.2f, 20);
		Trigger("SideRight", "SideCollision", null, 5, 0, 0.2f, 20);
		Trigger("Destroy", "Destroy", null, 0, -4, 20, 0.2f);

		GameObject title = Make("Title");
		for (int i = 0; i < 3; i++)
		{
			// The three letters go at x = i * 0.6 - 0.6, i.e. -0.6, 0 and 0.6, at y 1.8, with
			// gravity off on their Rigidbodies.
			GameObject letter = Make("Letter" + (i + 1), title, i * 0.6f - 0.6f, 1.8f);
			letter.AddComponent<TitleLetter>();
			letter.AddComponent<Rigidbody>().useGravity = false;
			letter.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
			letter.AddComponent<Animation>();
		}

		GameObject pipeObject = Make("Pipe", null, 0.1776795f, 1.18f, 3.967061f);
		Pipe pipe = pipeObject.AddComponent<Pipe>();
		pipe.pipe = Make("PipeBody", pipeObject);
		pipe.pipePoo = Make("PipePoo", pipeObject);
		pipe.pipePoo.AddComponent<Renderer>();
		pipe.bulge = Make("Bulge", pipeObject).transform;
		pipe.dripEffect = Effect("Drip", null, pipeObject);
		pipe.pressureEffects = new[] { Effect("Pressure1", null, pipeObject), Effect("Pressure2", null, pipeObject), Effect("Pressure3", null, pipeObject) };
		// Inactive effects drop out of Host.Active, so no script on them runs and Player.Show
		// lists none of them until they are switched on.
		foreach (GameObject effect in pipe.pressureEffects.Concat(new[] { pipe.dripEffect }))
			effect.SetActive(false);

		GameObject splatter = Make("Splatter", null, 0, 0.5f, -1);
		splatter.AddComponent<GameOverSplatter>();
		splatter.AddComponent<Animation>();
		GameObject[] splatterEffects = { Effect("SplatDrops", null, splatter), Effect("SplatBurst", null, splatter) };
		splatter.AddComponent<TriggerParticleEffects>().particleEffetcs = splatterEffects;
		foreach (GameObject effect in splatterEffects)
			effect.SetActive(false);

		GameObject fingerTrail = Make("FingerTrail");
		fingerTrail.AddComponent<TrailRenderer>().time = 0.3f;
		// The FingerTrail handed to SwipeDetection is on the same object as the TrailRenderer and
		// SwipeDetection.
		fingerTrail.AddComponent<SwipeDetection>().fingerTrail = fingerTrail.AddComponent<FingerTrail>();
		Make("Cursor").AddComponent<SwipeTest>();

		GameObject music = Make("Music");
		music.AddComponent<AudioSource>().clip = Clips("music")[0];
		music.AddComponent<Music>();

		// The props: the good ones that may go through and the bad ones, in the order they join.
		var good = new List<GameObject>();
		// The order matters: the fact browser later takes good[0], good[2] and good[1], that is
		// Poo, Wee and ToiletPaper.
		foreach (FunFact.PropType type in new[] { FunFact.PropType.Poo, FunFact.PropType.ToiletPaper, FunFact.PropType.Wee, FunFact.PropType.Stretched })
			good.Add(MakeProp(type, true));
		var bad = new List<GameObject>();
		foreach (FunFact.PropType type in new[] { FunFact.PropType.Apple, FunFact.PropType.Steak, FunFact.PropType.CottonBud, FunFact.PropType.Nappy,
			FunFact.PropType.BabyWipes, FunFact.PropType.Bleach, FunFact.PropType.Medicine, FunFact.PropType.Goldfish,
			FunFact.PropType.FalseTeeth, FunFact.PropType.RubberChicken, FunFact.PropType.Oil })
			bad.Add(MakeProp(type, false));
		GameObject spawnerObject = Make("Spawner");
		SpawnObjects spawner = spawnerObject.AddComponent<SpawnObjects>();
		// The spawner gets the good props as an array and the bad ones as the list itself, the
		// same list the fact browser's props are built from.
		spawner.goodObjects = good.ToArray();
		spawner.badProps = bad;
		// Spawn points span x from -2 to 2, at y 3.2.
		spawner.minSpawnPosition = new Vector3(-2, 3.2f, 0);
		spawner.maxSpawnPosition = new Vector3(2, 3.2f, 0);
		spawner.spawnSounds = Clips("spawn");

		Effects effects = Make("Effects").AddComponent<Effects>();
		effects.hitEffect = Effect("Hit", "hit");
		effects.pooHitEffect = Effect("PooHit", "squelch");
		effects.weeHitEffect = Effect("WeeHit", "splosh");
		effects.splashEffect = Effect("SplashEffect", "splash");
		effects.badCrossEffect = Effect("Cross", null);
		effects.pooSplatters = new[] { PooSplat("PooSplat1"), PooSplat("PooSplat2") };

		// The UI, in screen pixels from the centre: main menu, HUD, pause, options, fact browser and
		// results under one root panel. A button's fade hides the button when it ends; the panels
		// slide in and out of view on the game's events.
		GameObject ui = Panel("UI", null);
		// y 250 keeps the logo within the 360 pixels above centre that Player.InView accepts.
		GameObject logo = Make("Logo", ui, 0, 250);
		logo.AddComponent<UITexture>();
		logo.AddComponent<Logo>();
		GameObject menu = Panel("MainMenu", ui);
		Slide(menu, OnGameEvent.GameEvent.OnGameStart, -1000);
		Slide(menu, OnGameEvent.GameEvent.OnGameOver, 0);
		GameObject hud = Panel("HUD", ui);
		hud.AddComponent<FadePanel>();
		Slide(hud, OnGameEvent.GameEvent.OnGameStart, 0);
		Slide(hud, OnGameEvent.GameEvent.OnGameOver, -1000);
		GameObject pause = Panel("Pause", ui);
		GameObject options = Panel("Options", ui);
		GameObject facts = Panel("Facts", ui);
		GameObject results = Panel("Results", ui);
		ui.AddComponent<ResetUI>().mainMenuPanel = menu;

		GameObject play = Button("Play", menu);
		// Both of Play's pairs are keyed on HowToSeen. The true pair is the HUD with OnGameStart,
		// and the false pair is the fact browser with PlayGamePressed. The ButtonSetPlayerPref
		// added next gives HowToSeen the value 1.
		Conditional(play, "HowToSeen", hud, "OnGameStart", facts, "PlayGamePressed");
		ButtonSetPlayerPref seen = play.AddComponent<ButtonSetPlayerPref>();
		seen.setting = "HowToSeen";
		seen.value = 1;
		GameObject learn = Button("Learn", menu);
		Fade(learn, facts, true);
		Send(learn, "LearnThingsPressed");
		Conditional(Button("OptionsButton", menu), "", null, null, options, "ShowOptions");
		Share("LearnMore", SocialMediaButton.Platform.Twitter, SocialMediaButton.Type.OpenURL, menu);
		Best("MenuBest", menu);

		Label("Score", hud).gameObject.AddComponent<ScoreLabel>();
		Best("Best", hud);
		Label("Timer", hud).gameObject.AddComponent<TimerLabel>();
		Make("Frame", hud).AddComponent<UITiledSprite>();
		GameObject pauseButton = Button("PauseButton", hud);
		Send(pauseButton, "PauseGame");
		Fade(pauseButton, pause, true);
		// Made with Make rather than Button, the exit button has no sprite; the Game object is
		// given it at the end.
		GameObject exitButton = Make("ExitButton", hud);
		Fade(exitButton, results, true);
		Send(exitButton, "OnGameOver");

		GameObject resume = Button("Resume", pause);
		Conditional(resume, "", null, null, hud, "ResumeGame");
		Fade(resume, pause, false);
		GameObject pauseMenu = Button("PauseMenu", pause);
		Fade(pauseMenu, pause, false);
		Send(pauseMenu, "OnGameExit");

		// The options' backdrop closes them and holds the toggles, so closing hides them all.
		GameObject closeOptions = Button("CloseOptions", options);
		Fade(closeOptions, menu, true);
		Send(closeOptions, "HideOptions");
		Toggle("SoundToggle", "SoundEnabled", closeOptions);
		Toggle("MusicToggle", "MusicEnabled", closeOptions);

		// The browser's backdrop leaves it for the menu and holds the rest, so leaving hides the
		// pages without fading the panel, which the first Play opens as it is. Its arrow is the
		// exit-to-menu button that the browser shows or hides.
		FactController factController = facts.AddComponent<FactController>();
		GameObject pages = Button("ExitToMenu", facts);
		Fade(pages, menu, true);
		Send(pages, "OnExitTutorial");
		factController.exitToMenuButton = Button("MenuArrow", pages);
		factController.factTitle = Label("FactTitle", pages);
		factController.factText = Label("FactText", pages);
		factController.pageNumber = Label("Page", pages);
		factController.nextButton = Button("Next", pages);
		Send(factController.nextButton, "NextFact");
		factController.prevButton = Button("Prev", pages);
		Send(factController.prevButton, "PreviousFact");
		// One Good and one Bad button, each wrapped in a one-element array.
		factController.factGood = new[] { Button("Good", pages) };
		factController.factBad = new[] { Button("Bad", pages) };
		factController.mainTitle = title;
		factController.factPropPosition = new Vector3(0, 0.6f, -1);
		// Gives sixteen props: Toilet, Poo, Wee, ToiletPaper and EcoCleaner, then the eleven bad
		// ones in spawner order. Toilet and EcoCleaner are templates only the browser gets. The
		// rest are the spawner's own objects, not copies.
		factController.gameplayProps = new[] { MakeProp(FunFact.PropType.Toilet, true), good[0], good[2], good[1], MakeProp(FunFact.PropType.EcoCleaner, true) }
			.Concat(bad).ToList();
		factController.exitToGameButton = Button("ExitToGame", pages);
		Send(factController.exitToGameButton, "OnExitTutorial");
		// The same button also sends OnExitTutorial and fades the browser out. Its conditional has
		// no false target or message.
		Conditional(factController.exitToGameButton, "HowToSeen", hud, "OnGameStart", null, null);
		Fade(factController.exitToGameButton, facts, false);

		foreach (GameOverTitle.Type type in new[] { GameOverTitle.Type.HighScore, GameOverTitle.Type.SoClose, GameOverTitle.Type.GameOver })
			Make(type + "Title", results).AddComponent<GameOverTitle>().type = type;
		Label("FactLabel", results).gameObject.AddComponent<FactLabel>();
		Best("ResultsBest", results);
		Share("ShareTwitter", SocialMediaButton.Platform.Twitter, SocialMediaButton.Type.SendMessage, results);
		Share("ShareFacebook", SocialMediaButton.Platform.Facebook, SocialMediaButton.Type.SendMessage, results);
		GameObject resultsMenu = Button("ResultsMenu", results);
		Fade(resultsMenu, results, false);
		Send(resultsMenu, "OnGameExit");

		// The game itself, last among the roots.
		GameObject game = Make("Game");
		Game gameRules = game.AddComponent<Game>();
		game.AddComponent<Score>();
		game.AddComponent<AudioSource>();
		game.AddComponent<Broadcast>();
		game.AddComponent<FunFact>();
		gameRules.failSounds = Clips("fail");
		gameRules.winSounds = Clips("win");
		gameRules.failMusic = Clips("fail music")[0];
		gameRules.winMusic = Clips("win music")[0];
		// These links point at objects built above; exitButton is the sprite-less one on the HUD.
		gameRules.blurCamera = blurCamera;
		gameRules.pipe = pipe;
		gameRules.exitButton = exitButton;
	}
}
