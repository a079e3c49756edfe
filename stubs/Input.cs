// Stand-in for UnityEngine.Input, Event, GUI, GUISkin and TouchScreenKeyboard (the Unity engine
// is not available here): the keys, typed text, buttons, axes, mouse and touches that the host
// sets, read back by the scripts; GUI draws nothing and a GUI.Button answers true when the host
// has pressed it; the device keyboard's text and done state are set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysPending = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly bool[] mouse = new bool[3], mousePendingDown = new bool[3], mousePendingUp = new bool[3];
		internal static bool[] mouseDown = new bool[3], mouseUp = new bool[3];
		internal static Vector3 mousePos;
		internal static Touch[] touchList = new Touch[0];
		internal static Vector3 accel;
		internal static string[] joysticks = new string[0];
		internal static string typed = "", typedPending = "";

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// An unknown name gives KeyCode.None and so false here, unlike Unity, which throws for a
		/// key name it does not know.
		/// </summary>
		public static bool GetKey(string name) { return keys.Contains(KeyFromName(name)); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// A button or axis the host never set reads false or 0 here, unlike Unity, which throws
		/// for one missing from the Input Manager.
		/// </summary>
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
		public static string inputString { get { return typed; } }
		public static bool anyKey { get { return keys.Count > 0 || buttons.Count > 0 || mouse[0] || mouse[1] || mouse[2]; } }
		public static Vector3 mousePosition { get { return mousePos; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Vector3 acceleration { get { return accel; } }
		public static string[] GetJoystickNames() { return (string[])joysticks.Clone(); }

		// Names as the scripts pass them to GetKey(string): "a", "space", "up", "left shift", ...
		internal static KeyCode KeyFromName(string name)
		{
			string n = name.Trim().ToLowerInvariant();
			switch (n)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "enter": case "return": return KeyCode.Return;
				case "escape": return KeyCode.Escape;
				case "-": return KeyCode.Minus;
			}
			if (n.Length == 1 && char.IsDigit(n[0])) n = "alpha" + n;
			KeyCode k;
			return Enum.TryParse(n.Replace(" ", ""), true, out k) ? k : KeyCode.None;
		}

		// The frame starts: what went down or up since the last frame is "down"/"up" for this one.
		internal static void NextFrame()
		{
			keysDown = new HashSet<KeyCode>(keysPending);
			keysPending.Clear();
			typed = typedPending; typedPending = "";
			for (int i = 0; i < 3; i++)
			{
				mouseDown[i] = mousePendingDown[i]; mousePendingDown[i] = false;
				mouseUp[i] = mousePendingUp[i]; mousePendingUp[i] = false;
			}
			Event.current = new Event();
			// One event stands for the whole frame, a key before a mouse press, unlike Unity,
			// which sends Layout, input and Repaint events to OnGUI in turn.
			foreach (KeyCode k in keysDown) { Event.current = new Event(EventType.KeyDown, k, -1); break; }
			for (int i = 0; i < 3 && Event.current.type != EventType.KeyDown; i++)
				if (mouseDown[i]) Event.current = new Event(EventType.MouseDown, KeyCode.None, i);
		}

		internal static void Reset()
		{
			keys.Clear(); keysPending.Clear(); keysDown.Clear(); buttons.Clear(); axes.Clear(); typed = typedPending = "";
			for (int i = 0; i < 3; i++) mouse[i] = mousePendingDown[i] = mousePendingUp[i] = mouseDown[i] = mouseUp[i] = false;
			mousePos = Vector3.zero; touchList = new Touch[0]; accel = Vector3.zero; joysticks = new string[0];
			Event.current = new Event();
		}
	}

	// The device's on-screen keyboard: Open hands back one whose text and done state the host sets.
	public class TouchScreenKeyboard
	{
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text }; }
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Used = 12 }

	public class Event
	{
		public static Event current = new Event();

		public EventType type;
		public KeyCode keyCode;
		public int button;

		public Event() { type = EventType.Layout; }

		internal Event(EventType type, KeyCode key, int button) { this.type = type; keyCode = key; this.button = button; }

		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseDrag; } }
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		internal static readonly List<string> pressed = new List<string>();

		public static Color color = Color.white;
		public static GUISkin skin;

		public static bool Button(Rect position, string text)
		{
			return pressed.Remove(text);
		}

		/// <summary>
		/// The text comes back unchanged, since typing never reaches it here, unlike Unity, which
		/// returns the edited text.
		/// </summary>
		public static string TextField(Rect position, string text) { return text; }
		public static string TextField(Rect position, string text, int maxLength)
		{
			return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}

		public static void Box(Rect position, string text) { }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
