// Does the engine's part for one of the game's scripts: loads a scene for it with the values a
// scene would hold, runs the steps on the stand-in's player loop, then prints what the game did.
// Usage: dotnet run --project example -- SCENE [STEP ...]
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs one game script per call in this process; tests call Run and then read Engine's lists and
/// the game's statics as the run left them.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: SCENE [pref KEY N | click X Y | key Escape | axis NAME V | frames N | call METHOD] ...");
			Environment.Exit(2);
		}
		Report(Run(args));
	}

	/// <summary>Loads the scene named by args[0] on an 800x480 screen and runs the steps after it.</summary>
	public static MonoBehaviour Run(params string[] args)
	{
		// Engine's lists and GUI state outlive a run, so each run clears them first; game statics
		// such as GameControl.NosCollected are left alone.
		Engine.Reset();
		Screen.width = 800;
		Screen.height = 480;
		// Each frame is 0.02 s of game time, so 10 frames make 0.2 s.
		Time.deltaTime = 0.02f;
		// Every pref is set before the scene loads, wherever it sits among the steps, so "click 1
		// 2 pref Level2 2" has Level2 at 2 from the first frame.
		for (int i = 1; i < args.Length; i++)
			if (args[i] == "pref")
				PlayerPrefs.SetInt(args[++i], int.Parse(args[++i]));
		var script = Load(args[0]);
		bool framed = false;
		for (int i = 1; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "pref": i += 2; break;
				// Each click or key is a frame of its own; X and Y are pixels on the 800x480
				// screen.
				case "click": Engine.Frame(click: new Vector2(Number(args[++i]), Number(args[++i]))); framed = true; break;
				case "key": Engine.Frame(key: Enum.Parse<KeyCode>(args[++i])); framed = true; break;
				// An axis holds for all later frames until it is set again, and it runs no frame.
				case "axis": Engine.Axes[args[++i]] = Number(args[++i]); break;
				// "frames 0" runs nothing yet counts as framed, so that run has no frame at all.
				case "frames": for (int n = int.Parse(args[++i]); n > 0; n--) Engine.Frame(); framed = true; break;
				// A call ahead of every frame step reaches the script before its Awake and Start.
				case "call": Call(script, args[++i]); break;
				default: throw new ArgumentException("unknown step " + args[i]);
			}
		}
		// Makes sure at least one frame runs, so Awake, Start and OnGUI run and Engine.Drawn is
		// filled.
		if (!framed)
			Engine.Frame();
		return script;
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>The script's object and component, its public fields filled as a scene would fill them.</summary>
	static MonoBehaviour Load(string scene)
	{
		// The scene name is a class name in the game's assembly, matched case-sensitively.
		var type = typeof(GameControl).Assembly.GetType(scene);
		if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
			throw new ArgumentException("no script named " + scene);
		var holder = new GameObject(scene);
		// Added before the script, so its audio and renderer exist from its first message.
		holder.AddComponent<AudioSource>();
		holder.AddComponent<Renderer>().material.SetVector("_WaveAndDistance", new Vector4(0, 0, 0, 1));
		var script = (MonoBehaviour)holder.AddComponent(type);
		// Only public instance fields are filled; a texture array gets four textures named after
		// the field plus 0 to 3, and a skin gets four styles named the same way.
		foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(Texture2D))
				field.SetValue(script, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(Texture[]))
				field.SetValue(script, Enumerable.Range(0, 4).Select(n => new Texture2D { name = field.Name + n }).ToArray<Texture>());
			else if (field.FieldType == typeof(GUIStyle))
				field.SetValue(script, new GUIStyle { name = field.Name });
			else if (field.FieldType == typeof(GUISkin))
				field.SetValue(script, new GUISkin { name = field.Name, customStyles = Enumerable.Range(0, 4).Select(n => new GUIStyle { name = field.Name + n }).ToArray() });
			else if (field.FieldType == typeof(GameObject))
			{
				// Its constructor adds it to Engine.Objects, so Report lists it too.
				var other = new GameObject(field.Name);
				other.AddComponent<AudioSource>();
				field.SetValue(script, other);
			}
		}
		if (type == typeof(NitroBoost))
		{
			// The player's car, on the boost's line 10 units to its -x side.
			var car = new GameObject(GameControl.PlayerCar);
			car.transform.position = new Vector3(-10, 0, 0);
			car.AddComponent<move>();
			// There is one boost to pick up, so collecting it takes nitroLeft to 0; NosCollected
			// is cleared because it is static and survives Engine.Reset.
			GameGUI.GetInstance().nitroLeft = 1;
			GameControl.NosCollected = false;
		}
		return script;
	}

	static void Call(MonoBehaviour script, string name)
	{
		var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, Type.EmptyTypes, null)
			?? throw new ArgumentException("no public method " + name);
		// A returned coroutine is run to its end at once; its yields, WaitForSeconds included, are
		// skipped, so its waits take no time.
		if (method.Invoke(method.IsStatic ? null : script, null) is IEnumerator routine)
			while (routine.MoveNext()) { }
	}

	static void Report(MonoBehaviour script)
	{
		Console.WriteLine("drawn in the last frame:");
		foreach (var item in Engine.Drawn)
			Console.WriteLine("  " + item);
		Console.WriteLine("PlayerPrefs:");
		foreach (var pref in Engine.Prefs)
			Console.WriteLine("  " + pref.Key + " = " + pref.Value);
		Console.WriteLine("AudioListener.pause: " + AudioListener.pause);
		foreach (var o in Engine.Objects)
		{
			Console.WriteLine("object " + o.name + ": active " + o.active + ", at " + o.transform.position);
			var source = o.GetComponent<AudioSource>();
			if (source != null)
				Console.WriteLine("  AudioSource: mute " + source.mute + ", playing " + source.isPlaying);
			var renderer = o.GetComponent<Renderer>();
			if (renderer != null)
				Console.WriteLine("  material _WaveAndDistance: " + renderer.material.GetVector("_WaveAndDistance"));
		}
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
			Console.WriteLine(script.GetType().Name + "." + field.Name + ": " + field.GetValue(null));
		Console.WriteLine("GameControl.NosCollected: " + GameControl.NosCollected + ", VolumeOn: " + GameControl.GetInstance().VolumeOn);
		Console.WriteLine("GameGUI nitro left: " + GameGUI.GetInstance().nitroLeft);
	}
}
