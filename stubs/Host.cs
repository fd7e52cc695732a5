// Stand-in for the Unity 4 player loop (UnityEngine): scene loading, Awake and Start, FixedUpdate
// with physics, Update, coroutines, LateUpdate and deferred destroys, on simulated time that
// advances a fixed step a frame. Host itself is not Unity API: the player and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, unscaledDeltaTime, timeScale = 1;
	}

	public static class Host
	{
		public const float step = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroys = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loading;
		static float fixedTime;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		/// <summary>
		/// Empties the scene and puts time, gravity, sound and input back to their start values.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroys.Clear();
			routines.Clear();
			Physics.touching.Clear();
			Time.time = fixedTime = 0;
			Time.timeScale = AudioListener.volume = 1;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.mouseDown = false;
		}

		public static IEnumerable<GameObject> Active() { return objects.Where(go => go.activeInHierarchy).ToArray(); }

		/// <summary>
		/// Runs a scene builder as a scene file would load: every object first, then Awake.
		/// </summary>
		public static void Load(Action build)
		{
			bool outer = loading;
			loading = true;
			build();
			loading = outer;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) Wake(go);
		}

		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			// Wake calls only Awake, not the OnEnable that Unity calls right after it.
			foreach (Component c in go.components.ToArray())
			{
				if (c.awoken) continue;
				c.awoken = true;
				Call(c, "Awake");
			}
			foreach (Transform child in go.transform)
				Wake(child.gameObject);
		}

		internal static void Call(Component c, string name, object value = null)
		{
			string key = c.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = c.GetType(); method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("error in " + c.GetType().Name + "." + name + ": " + e.InnerException.Message);
			}
		}

		internal static GameObject Clone(GameObject original, bool wake = true)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				Relink(c, map);
			if (wake) Wake(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.activeSelf };
			Transform t = copy.transform;
			t.parent = parent;
			t.localPosition = original.transform.localPosition;
			t.localRotation = original.transform.localRotation;
			t.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = t;
			foreach (Component c in original.components.Skip(1).Where(c => !c.destroyed))
			{
				var component = (Component)c.Copy();
				component.gameObject = copy;
				component.awoken = component.started = false;
				copy.components.Add(component);
				map[c] = component;
			}
			foreach (Transform child in original.transform)
				CopyTree(child.gameObject, t, map);
			return copy;
		}

		/// <summary>
		/// Points the copy's references into the copied hierarchy, as Unity's Instantiate does.
		/// </summary>
		static void Relink(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					Object target;
					if (value is Object && map.TryGetValue((Object)value, out target))
						f.SetValue(c, target);
					else if (value is Object[])
					{
						var array = (Object[])((Object[])value).Clone();
						for (int i = 0; i < array.Length; i++)
							if ((object)array[i] != null && map.TryGetValue(array[i], out target)) array[i] = target;
						f.SetValue(c, array);
					}
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Resume(new Routine { owner = owner, body = body });
		}

		static void Resume(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.body.MoveNext()) return;
			}
			catch (Exception e)
			{
				Console.WriteLine("error in " + r.owner.GetType().Name + " coroutine: " + e.Message);
				return;
			}
			// Only WaitForSeconds delays by time; any other yielded value resumes on a later
			// frame. In Unity, yielding WaitForEndOfFrame or another coroutine waits for that
			// instead.
			var wait = r.body.Current as WaitForSeconds;
			r.wake = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			routines.Add(r);
		}

		static MonoBehaviour[] Behaviours()
		{
			return Active().SelectMany(go => go.components).OfType<MonoBehaviour>().Where(c => c.awoken && !c.destroyed).ToArray();
		}

		static void Each(string name)
		{
			foreach (MonoBehaviour c in Behaviours())
				if (c.started && !c.destroyed && c.gameObject.activeInHierarchy) Call(c, name);
		}

		public static void Frame()
		{
			frame++;
			float delta = step * Time.timeScale;
			Time.unscaledDeltaTime = step;
			// Each frame advances time by a fixed 0.02 seconds times timeScale, unlike Unity,
			// where deltaTime follows the real time the frame took.
			Time.time += delta;
			foreach (MonoBehaviour c in Behaviours())
			{
				if (c.started || !c.gameObject.activeInHierarchy) continue;
				c.started = true;
				Call(c, "Start");
			}
			for (fixedTime += delta; fixedTime >= step * 0.99f; fixedTime -= step)
			{
				Time.deltaTime = step;
				Each("FixedUpdate");
				Physics.Step(step);
			}
			Time.deltaTime = delta;
			Each("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.wake - 0.0001f) Resume(r);
			}
			Each("LateUpdate");
			foreach (Object o in pendingDestroys.ToArray())
				Kill(o);
			pendingDestroys.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0; i--)
				Frame();
		}

		/// <summary>
		/// Destroying calls no OnDestroy here, unlike Unity, which calls it on each destroyed
		/// script.
		/// </summary>
		static void Kill(Object o)
		{
			var c = o as Component;
			if (c != null)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)o;
			foreach (Transform child in go.transform)
				Kill(child.gameObject);
			go.transform.parent = null;
			foreach (Component component in go.components)
				component.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}
	}
}
