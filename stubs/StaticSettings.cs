// Stand-in for Unity's static settings holders: Screen, SystemInfo, QualitySettings, RenderSettings and Gizmos (state kept, nothing drawn).
using System;

namespace UnityEngine
{
	/// <summary>
	/// The game window. It starts at 1280x720 windowed; SetResolution changes it (the host may call
	/// it too). The resolutions offered are a fixed list, ascending, as the scripts expect.
	/// </summary>
	public static class Screen
	{
		const int DefaultWidth = 1280, DefaultHeight = 720;
		const float DefaultDpi = 96f;

		static readonly int[,] Modes = { { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };

		static int screenWidth = DefaultWidth, screenHeight = DefaultHeight;

		public static int width { get { return screenWidth; } }

		public static int height { get { return screenHeight; } }

		public static bool fullScreen { get; set; }

		public static bool lockCursor { get; set; }

		public static bool showCursor { get; set; } = true;

		/// <summary>
		/// Dots per inch; 0 means unknown. Settable so that a host or test can stand for a phone
		/// (0) or a tablet (GlobalVars.BuildDevice measures the diagonal with it).
		/// </summary>
		public static float dpi { get; set; } = DefaultDpi;

		/// <summary>The current mode: the size last set.</summary>
		public static Resolution currentResolution
		{
			get { return new Resolution { width = screenWidth, height = screenHeight }; }
		}

		/// <summary>A fresh array each call (callers reorder it in place).</summary>
		public static Resolution[] resolutions
		{
			get
			{
				Resolution[] result = new Resolution[Modes.GetLength(0)];
				for (int i = 0; i < result.Length; i++) result[i] = new Resolution { width = Modes[i, 0], height = Modes[i, 1] };
				return result;
			}
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			screenWidth = width;
			screenHeight = height;
			fullScreen = fullscreen;
		}

		// For Host.Reset.
		internal static void Reset()
		{
			screenWidth = DefaultWidth;
			screenHeight = DefaultHeight;
			fullScreen = false;
			lockCursor = false;
			showCursor = true;
			dpi = DefaultDpi;
		}
	}

	/// <summary>The machine: a PC unless the host sets another model; it supports image effects.</summary>
	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = "PC";

		public static bool supportsImageEffects { get { return true; } }

		// For Host.Reset.
		internal static void Reset() { deviceModel = "PC"; }
	}

	/// <summary>
	/// Quality levels. The scripts use three: 0 without shadows and 1 with shadows (the PC options),
	/// 2 forced on other devices; the names are read back to match a level.
	/// </summary>
	public static class QualitySettings
	{
		static readonly string[] levelNames = { "No Shadows", "Shadows", "Mobile" };

		static int level;

		/// <summary>A fresh array each call.</summary>
		public static string[] names { get { return (string[])levelNames.Clone(); } }

		public static int GetQualityLevel() { return level; }

		/// <summary>Stores the level, kept within the levels that exist.</summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = Math.Max(0, Math.Min(index, levelNames.Length - 1));
		}

		public static int antiAliasing { get; set; }

		public static int vSyncCount { get; set; } = 1;

		// For Host.Reset.
		internal static void Reset()
		{
			level = 0;
			antiAliasing = 0;
			vSyncCount = 1;
		}
	}

	/// <summary>Scene lighting and fog, kept as set.</summary>
	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);

		public static bool fog { get; set; }

		public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);

		public static float fogDensity { get; set; } = 0.01f;

		public static float fogStartDistance { get; set; }

		public static float fogEndDistance { get; set; } = 300f;

		// For Host.Reset.
		internal static void Reset()
		{
			ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			fog = false;
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			fogDensity = 0.01f;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
		}
	}

	/// <summary>Editor gizmos (OnDrawGizmos): the colour is kept, nothing is drawn.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) { }

		public static void DrawSphere(Vector3 center, float radius) { }

		// For Host.Reset.
		internal static void Reset() { color = Color.white; }
	}
}
