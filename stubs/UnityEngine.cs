// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts
// call, with Unity's meaning, and a small frame loop (Engine) in place of Unity's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// This stub only checks for null, while Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Engine.After(time, () => Call(methodName));
		}

		public void StartCoroutine(string methodName)
		{
			Engine.Resume((IEnumerator)Call(methodName));
		}

		// Finds the method by name, private ones too, as Unity does; null when the script has none.
		internal object Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		/// <summary>
		/// A method name that no script has is skipped silently here, whereas Unity's default
		/// SendMessage reports an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				script.Call(methodName);
			}
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// These are Vector2 fields here, while Unity's localPosition and localScale are Vector3
		/// properties.
		/// </summary>
		public Vector2 localPosition;
		public Vector2 localScale = new Vector2(1, 1);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public int sortingOrder;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// This stays true until Stop here, while Unity's turns false once the clip has finished.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
	}

	public class BoxCollider : Behaviour
	{
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.level = name;
		}
	}

	// The player's loop, which Unity has no public call for: the host hands in the scene loader and
	// runs frames of 0.02 s.
	public static class Engine
	{
		public static Action<string> loader;
		public static List<GameObject> objects = new List<GameObject>();
		internal static string level;
		static List<(float due, Action run)> timers = new List<(float, Action)>();
		static int frames;

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			{
				Frame();
			}
		}

		internal static void After(float seconds, Action run)
		{
			timers.Add((Time.time + seconds, run));
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits, anything else waits a frame.
		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				After(wait == null ? 0.02f : wait.seconds, () => Resume(routine));
			}
		}

		static void Frame()
		{
			frames++;
			Time.time = frames * 0.02f;
			StartScripts();
			foreach (MonoBehaviour script in Scripts().Where(s => s.started && s.enabled && s.gameObject.activeSelf))
			{
				script.Call("Update");
			}
			foreach ((float due, Action run) timer in timers.ToList())
			{
				if (timer.due <= Time.time + 0.001f)
				{
					timers.Remove(timer);
					timer.run();
				}
			}
			if (level != null)
			{
				string name = level;
				level = null;
				objects.Clear();
				timers.Clear();
				loader(name);
				StartScripts();
			}
		}

		static void StartScripts()
		{
			foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken))
			{
				script.awoken = true;
				script.Call("Awake");
			}
			// Start runs here even for a disabled script, unlike Unity, which waits until the
			// script is enabled.
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
	}
}
