using System;
using System.IO;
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

	/// <summary>
	/// Runs player commands and returns what they printed; a null command boots the player.
	/// </summary>
	protected string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				if (command == null) Player.Boot();
				else Player.Command(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
