using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with PlayerPrefs in a file of its own and a fixed seed.
/// </summary>
public abstract class Session
{
	protected string prefs = Path.GetTempFileName();

	protected Session()
	{
		Host.Reset();
		PlayerPrefs.path = prefs;
		UnityEngine.Random.seed = 3;
	}

	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Runs player commands and returns what they printed; a null command boots the player.
	/// </summary>
	protected string Run(params string[] commands)
	{
		return Output(() =>
		{
			foreach (string command in commands)
				if (command == null) Player.Boot();
				else Player.Command(command);
		});
	}

	protected static GameObject Find(string name) { return Host.Active().FirstOrDefault(go => go.name == name); }

	/// <summary>
	/// Boots the player and starts a game the way a first-time user does, through the how-to.
	/// </summary>
	protected string StartGame() { return Run(null, "click Play", "click ExitToGame"); }
}
