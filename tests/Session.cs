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
}
