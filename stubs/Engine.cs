// Stand-in for the rest of the Unity 4 engine (UnityEngine) that the game calls: cameras and the
// screen, mouse input, PlayerPrefs kept in a file, Application, sound (a one-shot that would be
// heard prints "sound NAME"), renderers, materials, trails, particles, animations and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;

		/// <summary>
		/// Only button 0 can read as held here, taken from mouseDown; Unity reports the other
		/// buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
	}

	/// <summary>
	/// A perspective camera; rect is the part of the screen it draws to, from 0 to 1.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// orthographicSize is never read here, because projection is always perspective; in Unity
		/// an orthographic camera projects by it.
		/// </summary>
		public float fieldOfView = 60, orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get { return Host.Active().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		float HalfHeight(float depth) { return (float)Math.Tan(fieldOfView * Math.PI / 360) * depth; }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			var local = new Vector3(((p.x / Screen.width - rect.x) / rect.width * 2 - 1) * h * aspect,
				((p.y / Screen.height - rect.y) / rect.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z);
			return new Vector3(((local.x / (h * aspect) + 1) / 2 * rect.width + rect.x) * Screen.width,
				((local.y / h + 1) / 2 * rect.height + rect.y) * Screen.height, local.z);
		}
	}

	/// <summary>
	/// Kept in the file at path (in the user's home directory unless set), one "key=value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".toilet-game-prefs");
		static Dictionary<string, int> _values;
		static string _loaded;

		static Dictionary<string, int> Values
		{
			get
			{
				if (_loaded == path) return _values;
				_loaded = path;
				_values = new Dictionary<string, int>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						_values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
				return _values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save() { File.WriteAllLines(path, Values.Select(v => v.Key + "=" + v.Value)); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

		public static void LoadLevelAdditive(string name) { Host.Load(Host.scenes[name]); }
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool ignoreListenerVolume;

		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where a clip that is not looping stops by
		/// itself at its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (volumeScale * volume * (ignoreListenerVolume ? 1 : AudioListener.volume) > 0)
				Console.WriteLine("sound " + clip.name);
		}
	}

	public class Material
	{
		internal Dictionary<string, object> values = new Dictionary<string, object>();

		public float GetFloat(string name)
		{
			object value;
			return values.TryGetValue(name, out value) ? (float)value : 0;
		}

		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetColor(string name, Color value) { values[name] = value; }
	}

	public class Renderer : Component
	{
		Material _material;

		public Material material { get { return _material ?? (_material = new Material()); } }

		internal override Object Copy()
		{
			var copy = (Renderer)base.Copy();
			copy._material = new Material { values = new Dictionary<string, object>(material.values) };
			return copy;
		}
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class ParticleSystem : Component
	{
		public float duration = 5;
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type) { this.type = type; }
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// The limits are dropped here; Unity's RangeAttribute keeps them as min and max.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}
}
