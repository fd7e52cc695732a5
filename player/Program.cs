// The start: does the host's part for the game's scripts. It registers the scene, boots it the way
// the game starts (a bootstrap object whose LoadLevels loads the scene), then reads commands from
// standard input and runs the frame loop on simulated time until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Boot()
	{
		Host.scenes["Game"] = Scene.Build;
		Host.Load(() => new GameObject("Bootstrap").AddComponent<LoadLevels>().levelsToLoad = new[] { "Game" });
		Host.Frame();
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static string Fraction(float value) { return value.ToString("0.00", CultureInfo.InvariantCulture); }

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		GameObject target = words.Length > 1 ? Host.Active().FirstOrDefault(go => go.name == words[1]) : null;
		switch (words[0] + " " + words.Length)
		{
			case "click 2":
			case "send 3":
			case "send 4":
				if (target == null)
					Console.WriteLine("nothing active is called " + words[1]);
				else if (words[0] == "click")
					target.SendMessage("OnClick");
				else if (words.Length == 4)
					target.SendMessage(words[2], words[3].Contains(".") ? (object)Number(words[3]) : int.Parse(words[3]));
				else
					target.SendMessage(words[2]);
				// Taps and messages arrive during a frame, whose end carries out their destroys.
				Host.Frame();
				break;
			case "swipe 5":
				var from = new Vector3(Number(words[1]), Number(words[2]), 0);
				Vector3 across = new Vector3(Number(words[3]), Number(words[4]), 0) - from;
				Input.mouseDown = true;
				for (int i = 0; i <= 5; i++)
				{
					Input.mousePosition = from + across * i / 5;
					Host.Frame();
				}
				Input.mouseDown = false;
				Host.Frame();
				break;
			case "wait 2":
				Host.Run(Number(words[1]));
				break;
			case "show 1":
				Show();
				break;
			default:
				Console.WriteLine("commands: click NAME | send NAME MESSAGE [NUMBER] | swipe X0 Y0 X1 Y1 | wait SECONDS | show");
				break;
		}
	}

	static bool InView(Transform t) { return Math.Abs(t.position.x) < Screen.width / 2 && Math.Abs(t.position.y) < Screen.height / 2; }

	/// <summary>
	/// A widget is seen while it is in view (the UI counts screen pixels from the centre) and the
	/// nearest panel above it is not fully transparent.
	/// </summary>
	static bool OnScreen(Transform t)
	{
		if (!InView(t)) return false;
		for (t = t.parent; t != null; t = t.parent)
			if (t.gameObject.GetComponent<UIPanel>() != null) return t.gameObject.GetComponent<UIPanel>().alpha > 0;
		return true;
	}

	static void Show()
	{
		foreach (GameObject go in Host.Active())
		{
			UIWidget widget = OnScreen(go.transform) ? go.GetComponent<UIWidget>() : null;
			AudioSource audio = go.GetComponent<AudioSource>();
			if (go.GetComponent<UIPanel>() != null)
				Console.WriteLine("panel " + go.name + " alpha " + Fraction(go.GetComponent<UIPanel>().alpha)
					+ (InView(go.transform) ? "" : " out of view"));
			if (widget is UILabel)
				Console.WriteLine("label " + go.name + ": " + ((UILabel)widget).text);
			else if (widget is UITexture)
				Console.WriteLine("texture " + go.name + " alpha " + Fraction(widget.alpha));
			else if (widget != null)
				Console.WriteLine("widget " + go.name);
			if (go.GetComponent<Prop>() != null)
			{
				Vector3 screen = Camera.main.WorldToScreenPoint(go.transform.position);
				Console.WriteLine("prop " + go.name + " at " + (int)screen.x + " " + (int)screen.y);
			}
			if (audio != null && audio.isPlaying)
				Console.WriteLine("playing " + go.name + " volume " + Fraction(audio.volume));
		}
	}
}
