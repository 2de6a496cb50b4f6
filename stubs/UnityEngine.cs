// Stand-in for the Unity engine (namespace UnityEngine), which is not here and is not rebuilt: only the
// members that the game's scripts and the example call, and Engine, the frame loop that the host runs.
// The clock is simulated; what has no engine or device here (sound) prints one line instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			bool wasActive = active;
			active = value;
			if (value && !wasActive)
			{
				foreach (Behaviour b in components.OfType<Behaviour>().Where(b => b.enabled))
				{
					b.Call("OnEnable");
				}
			}
		}

		// No object has children here, so this is SetActive.
		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes())
				.First(t => t.Name == className && t.IsSubclassOf(typeof(Component))));
		}

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake");
			if (active && c is Behaviour b && b.enabled)
			{
				c.Call("OnEnable");
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the method on every component that has it. An array value gives one argument an element;
		// text arguments are converted to the parameters' types, as typed input needs.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				c.Call(methodName, value as object[] ?? new[] { value });
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.active && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		internal void Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(this, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
			}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool wasEnabled = isEnabled;
				isEnabled = value;
				if (value && !wasEnabled && gameObject.activeSelf)
				{
					Call("OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	// No rotation here: local forward is world forward.
	public class Transform
	{
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.running = false;
		}
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public static class Input
	{
		// Keys added here are down for the next frame.
		public static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume;

		public void Play()
		{
			Console.WriteLine("AudioSource plays {0} at {1:F2}", clip.name, Time.time);
		}
	}

	// Keeps its keys as key=value lines in a plain text file in the working folder.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return Load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }

	// The host's part: each frame advances the clock a fixed step times Time.timeScale, runs Start before
	// a component's first Update, Update on enabled components of active objects, the Invokes that fall
	// due, then the Destroys.
	public static class Engine
	{
		public const float step = 0.02f;
		public static bool running = true;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.enabled).ToList();
			foreach (Behaviour b in live.Where(b => !b.started).ToList())
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (Behaviour b in live)
			{
				b.Call("Update");
			}
			foreach (var i in invokes.Where(i => i.due <= Time.time + 0.0001f).ToList())
			{
				invokes.Remove(i);
				i.target.Call(i.method);
			}
			foreach (Object o in destroyed)
			{
				objects.Remove(o as GameObject);
				(o as Component)?.gameObject.components.Remove((Component)o);
			}
			destroyed.Clear();
			Input.down.Clear();
		}

		// Runs the frames of that many seconds at normal speed.
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step); i++)
			{
				Frame();
			}
		}

		public static void Reset()
		{
			objects.Clear();
			destroyed.Clear();
			invokes.Clear();
			Input.down.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			running = true;
		}
	}
}
