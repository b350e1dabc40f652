// Stand-in for the Unity engine: only the members the game's scripts call, and the engine side that
// drives them as Unity does (script messages, frames, scene loads, quitting). Each call is printed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		/// <summary>
		/// Calls OnDisable and OnDestroy on each script of the object and removes it from the scene.
		/// </summary>
		public static void DestroyImmediate(Object target)
		{
			GameObject gameObject = (GameObject)target;
			gameObject.destroyed = true;
			scene.Remove(gameObject);
			foreach (MonoBehaviour script in gameObject.scripts.ToList())
			{
				script.Message("OnDisable");
				script.Message("OnDestroy");
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			return Scripts().FirstOrDefault(type.IsInstanceOfType);
		}

		internal static List<MonoBehaviour> Scripts()
		{
			return scene.SelectMany(gameObject => gameObject.scripts).ToList();
		}
	}

	public class GameObject : Object
	{
		public readonly string name;
		internal readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal bool kept, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		/// <summary>
		/// Calls Awake, then OnEnable unless Awake destroyed the object; adds nothing to a destroyed one.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			if (destroyed)
				return null;
			T script = new T();
			script.gameObject = this;
			scripts.Add(script);
			script.Message("Awake");
			if (!destroyed)
				script.Message("OnEnable");
			return script;
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Calls the named message, private ones too, on the most derived class that has it.
		/// </summary>
		internal void Message(string name)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (method != null)
				{
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Rounds half to even, as Unity does.
		/// </summary>
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public static class Time
	{
		public static float realtimeSinceStartup
		{
			get { return (float)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds; }
		}
	}

	/// <summary>
	/// Kept in a file under persistentDataPath, so they survive a restart as on a device.
	/// </summary>
	public static class PlayerPrefs
	{
		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, int> Load()
		{
			if (!File.Exists(FilePath))
				return new Dictionary<string, int>();
			return File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RacingGame");
		public static int loadedLevel;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		/// <summary>
		/// Destroys every object not given to DontDestroyOnLoad.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Console.WriteLine("LoadLevel " + index);
			loadedLevel = index;
			foreach (GameObject gameObject in Object.scene.Where(gameObject => !gameObject.kept).ToList())
				Object.DestroyImmediate(gameObject);
		}

		/// <summary>
		/// The engine's side: calls Start once before a script's first Update, then Update.
		/// </summary>
		public static void RunFrame()
		{
			foreach (MonoBehaviour script in Object.Scripts().Where(script => !script.started))
			{
				script.started = true;
				script.Message("Start");
			}
			foreach (MonoBehaviour script in Object.Scripts())
				script.Message("Update");
		}

		/// <summary>
		/// Calls OnApplicationQuit, then destroys everything.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Quit");
			foreach (MonoBehaviour script in Object.Scripts())
				script.Message("OnApplicationQuit");
			foreach (GameObject gameObject in Object.scene.ToList())
				Object.DestroyImmediate(gameObject);
		}
	}
}
