// Stand-in for UnityEngine's Time, Application, AsyncOperation, PlayerPrefs, Resources,
// TextAsset and Debug (the Unity engine is not available here), and the small Host class that
// plays the engine's part: it runs frames and resets the stand-in for tests.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static float now, delta, levelStart;
		internal static int frames;

		public static float time { get { return now; } }
		public static float deltaTime { get { return delta; } }
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad { get { return now - levelStart; } }
		public static int frameCount { get { return frames; } }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, Android = 11, NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15, WP8Player = 20
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation = true;
		public bool isDone { get { return true; } }
	}

	public static class Application
	{
		static string levelName = "";
		static int levelIndex;
		static readonly List<string> levels = new List<string>();

		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static bool isPlaying { get { return true; } }

		public static string loadedLevelName { get { return levelName; } }
		public static int loadedLevel { get { return levelIndex; } }

		// <ApplicationData>/<company>/<product>, as the player keeps it; XDG_CONFIG_HOME moves it.
		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "DefaultCompany", "Game");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// No scene is built (scenes are not part of the scripts): the level's name is set, the
		// objects not kept by DontDestroyOnLoad go, and the load is logged.
		public static void LoadLevel(string name)
		{
			levelName = name;
			if (!levels.Contains(name)) levels.Add(name);
			levelIndex = levels.IndexOf(name);
			Time.levelStart = Time.now;
			Debug.Log("[level] " + name);
			Scene.UnloadLevel();
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void Quit() { Debug.Log("[quit]"); Host.quitRequested = true; }

		internal static void Reset() { levelName = ""; levelIndex = 0; levels.Clear(); platform = RuntimePlatform.WindowsPlayer; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> Values = new Dictionary<string, string>();

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); }

		internal static void Reset() { Values.Clear(); }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	// Only text assets are shipped (Resources/<path>.txt or .xml beside the assemblies); art,
	// sounds and prefabs are not, so loading one answers null, as the engine does for a missing asset.
	// A sound file put there (Resources/<path>.wav or .ogg) loads as an AudioClip of that name.
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		internal static bool inConstructor;

		public static Object Load(string path, Type type)
		{
			if (inConstructor) throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
			if (type.IsAssignableFrom(typeof(AudioClip)))
				foreach (string ext in new[] { ".wav", ".ogg" })
					if (File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ext)))
						return new AudioClip { name = Path.GetFileName(path) };
			if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
			foreach (string ext in new[] { ".txt", ".xml" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(file))
				{
					TextAsset asset = new TextAsset(File.ReadAllText(file));
					asset.name = Path.GetFileName(path);
					return asset;
				}
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Write("Error: " + message); }
		public static void LogException(Exception e) { Host.Write("Exception: " + e); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// Plays the engine's part for the host program and the tests.
	public static class Host
	{
		public static readonly List<string> Log = new List<string>();
		public static TextWriter Output;
		internal static bool quitRequested;

		internal static void Write(string line)
		{
			Log.Add(line);
			if (Output != null) Output.WriteLine(line);
		}

		// Runs one frame of the given length: Start, FixedUpdate, Update, coroutines,
		// LateUpdate, OnGUI, then the destroys and level loads that wait for the end of the frame.
		public static void Frame(float seconds)
		{
			Time.frames++;
			Time.delta = seconds * Time.timeScale;
			Time.now += Time.delta;
			Input.NextFrame();
			Scene.Frame();
			GUI.pressed.Clear();
		}

		// Input as the player gives it; it takes effect from the next frame.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down && Input.keys.Add(key)) Input.keysPending.Add(key);
			if (!down) Input.keys.Remove(key);
		}

		// Text typed, as Input.inputString gives it in the next frame ("\b" backspace, "\n" Return).
		public static void Type(string text) { Input.typedPending += text; }

		public static void SetButton(string name, bool down) { if (down) Input.buttons.Add(name); else Input.buttons.Remove(name); }

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }

		public static void SetMouse(int button, bool down, Vector3 position)
		{
			Input.mousePos = position;
			if (down && !Input.mouse[button]) Input.mousePendingDown[button] = true;
			if (!down && Input.mouse[button]) Input.mousePendingUp[button] = true;
			Input.mouse[button] = down;
		}

		// A GUI.Button with this text answers true once, in the next frame's OnGUI.
		public static void PressButton(string text) { GUI.pressed.Add(text); }

		public static void Reset()
		{
			Scene.Reset();
			Input.Reset();
			GUI.pressed.Clear();
			Application.Reset();
			PlayerPrefs.Reset();
			Screen.Reset();
			SystemInfo.Reset();
			QualitySettings.Reset();
			RenderSettings.Reset();
			Gizmos.Reset();
			Log.Clear();
			Time.now = Time.delta = Time.levelStart = 0f;
			Time.frames = 0;
			Time.timeScale = 1f;
			quitRequested = false;
		}
	}
}
