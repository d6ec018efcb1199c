// Stand-in for the Unity engine, written for this project from its scripts' calls: the scene's
// objects and the player loop that runs their scripts, fed by a host program (frames, clicks, keys,
// axes) that reads back what the game did (effects, what a frame drew, PlayerPrefs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly List<string> Effects = new List<string>();
		public static readonly List<string> Drawn = new List<string>();
		public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		internal static KeyCode? key;
		internal static Vector2? click;

		/// <summary>Empties the scene and all the engine keeps, as a new run of the game finds it.</summary>
		public static void Reset()
		{
			Objects.Clear();
			Effects.Clear();
			Drawn.Clear();
			Prefs.Clear();
			Axes.Clear();
			AudioListener.pause = false;
			Time.timeScale = 1;
			GUI.skin = null;
			GUI.color = Color.white;
		}

		/// <summary>Prints one thing the game did outside itself and keeps it, in order.</summary>
		public static void Effect(string line)
		{
			Console.WriteLine(line);
			Effects.Add(line);
		}

		/// <summary>
		/// One frame with an optional click and key: Awake, OnEnable and Start where due, then Update
		/// and OnGUI, for the scripts of active objects only.
		/// </summary>
		public static void Frame(Vector2? click = null, KeyCode? key = null)
		{
			Engine.click = click;
			Engine.key = key;
			foreach (var script in Live())
			{
				if (!script.awoken) { script.awoken = true; Send(script, "Awake"); }
				if (!script.enabledSent) { script.enabledSent = true; Send(script, "OnEnable"); }
			}
			foreach (var script in Live().Where(s => !s.started)) { script.started = true; Send(script, "Start"); }
			foreach (var script in Live()) Send(script, "Update");
			Drawn.Clear();
			foreach (var script in Live()) { GUI.BeginCall(); Send(script, "OnGUI"); }
			Engine.click = null;
			Engine.key = null;
		}

		static List<MonoBehaviour> Live()
		{
			return Objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Send(MonoBehaviour script, string message)
		{
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			// Exceptions from a message reach the caller and end the frame, unlike Unity, which
			// logs them and goes on with the other scripts.
			method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		public static string Text(float value)
		{
			return value.ToString("0.####", CultureInfo.InvariantCulture);
		}

		public static string Text(params float[] values)
		{
			return "(" + string.Join(", ", values.Select(Text)) + ")";
		}
	}

	public class Object
	{
		public string name { get; set; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, enabledSent, started;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public Transform transform { get; }
		public AudioSource audio => GetComponent<AudioSource>();
		public bool active { get => isActive; set => SetActive(value); }

		/// <summary>Switched off, its scripts are skipped, and get OnEnable again when switched on.</summary>
		public void SetActive(bool value)
		{
			// Switching an object off sends no OnDisable, unlike Unity, which calls it on the
			// object's scripts.
			isActive = value;
			if (!value)
				foreach (var script in components.OfType<MonoBehaviour>()) script.enabledSent = false;
		}

		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.active && o.name == name);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
	}

	public class AudioSource : Component
	{
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class Renderer : Component
	{
		public Material material { get; } = new Material();
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public Vector4 GetVector(string name) => vectors.TryGetValue(name, out var value) ? value : default;
		public void SetVector(string name, Vector4 value) => vectors[name] = value;
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get; set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
		public static float GetAxis(string axisName) => Engine.Axes.TryGetValue(axisName, out var value) ? value : 0;
	}

	/// <summary>Ints kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) => Engine.Prefs.TryGetValue(key, out var value) ? value : defaultValue;
		public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
		/// <summary>
		/// Does nothing, and prefs live only in Engine.Prefs until the next Reset, unlike Unity,
		/// which writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Application
	{
		/// <summary>
		/// Only records the request and the current scene keeps running, unlike Unity, which
		/// replaces the scene.
		/// </summary>
		public static void LoadLevel(int index) => Engine.Effect("load level " + index);
		public static void LoadLevel(string name) => Engine.Effect("load level " + name);
		public static void LoadLevelAsync(int index) => Engine.Effect("load level " + index + " in the background");
		public static void OpenURL(string url) => Engine.Effect("open URL " + url);
		public static void Quit() => Engine.Effect("quit");
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Engine.Effect("activity indicator style " + style);
		public static void StartActivityIndicator() => Engine.Effect("activity indicator started");
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// The seconds are ignored, unlike Unity, where yielding this delays a coroutine by that
		/// long.
		/// </summary>
		public WaitForSeconds(float seconds) { }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// Never gives 1, unlike Unity's Random.value, whose range includes 1.
		/// </summary>
		public static float value => (float)random.NextDouble();
	}
}
