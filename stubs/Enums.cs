// Stand-in for UnityEngine enums: KeyCode, LightShadows, LightType, RigidbodyConstraints, TextAlignment, TextAnchor, TransparencySortMode, AudioRolloffMode (RuntimePlatform, EventType, Space sit in Engine.cs, Input.cs, Transform.cs).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Keys. Values are dense from None = 0: BindingTest.FetchKey scans the numbers
	/// 0 .. (count of names - 1) and casts each to a KeyCode, so every key must lie in that range.
	/// Bindings are saved by name (XML), so the numbers are never stored.
	/// </summary>
	public enum KeyCode
	{
		None = 0,
		Backspace = 1,
		Tab = 2,
		Return = 3,
		Escape = 4,
		Space = 5,
		Minus = 6,
		Alpha0 = 7,
		Alpha1 = 8,
		Alpha2 = 9,
		Alpha3 = 10,
		Alpha4 = 11,
		Alpha5 = 12,
		Alpha6 = 13,
		Alpha7 = 14,
		Alpha8 = 15,
		Alpha9 = 16,
		A = 17,
		B = 18,
		C = 19,
		D = 20,
		E = 21,
		F = 22,
		G = 23,
		H = 24,
		I = 25,
		J = 26,
		K = 27,
		L = 28,
		M = 29,
		N = 30,
		O = 31,
		P = 32,
		Q = 33,
		R = 34,
		S = 35,
		T = 36,
		U = 37,
		V = 38,
		W = 39,
		X = 40,
		Y = 41,
		Z = 42,
		Keypad0 = 43,
		Keypad1 = 44,
		Keypad2 = 45,
		Keypad3 = 46,
		Keypad4 = 47,
		Keypad5 = 48,
		Keypad6 = 49,
		Keypad7 = 50,
		Keypad8 = 51,
		Keypad9 = 52,
		UpArrow = 53,
		DownArrow = 54,
		RightArrow = 55,
		LeftArrow = 56,
		RightShift = 57,
		LeftShift = 58,
		LeftControl = 59,
		Mouse0 = 60,
		Mouse1 = 61,
		Mouse2 = 62,
		Mouse3 = 63,
		Mouse4 = 64,
		Mouse5 = 65,
		Mouse6 = 66,
		JoystickButton0 = 67,
		JoystickButton1 = 68,
		JoystickButton2 = 69,
		JoystickButton3 = 70,
		JoystickButton4 = 71,
		JoystickButton5 = 72,
		JoystickButton6 = 73,
		JoystickButton7 = 74,
		JoystickButton8 = 75,
		JoystickButton9 = 76,
		JoystickButton10 = 77,
		JoystickButton11 = 78,
		JoystickButton12 = 79,
		JoystickButton13 = 80,
		JoystickButton14 = 81,
		JoystickButton15 = 82,
		JoystickButton16 = 83,
		JoystickButton17 = 84,
		JoystickButton18 = 85,
		JoystickButton19 = 86,
	}

	public enum LightShadows
	{
		None,
		Hard,
	}

	// Point is the stand-in Light's unset type (Components.cs); the scripts set Directional.
	public enum LightType
	{
		Directional,
		Point,
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePosition = 1,
		// Position and rotation.
		FreezeAll = FreezePosition | 2,
	}

	public enum TextAlignment
	{
		Left,
		Center,
	}

	public enum TextAnchor
	{
		// The unset value of a TextMesh's anchor.
		UpperLeft,
		MiddleLeft,
		MiddleCenter,
	}

	public enum TransparencySortMode
	{
		// The unset value, so a camera is not orthographic-sorted unless a script says so.
		Default,
		Orthographic,
	}

	public enum AudioRolloffMode
	{
		// The unset value of an AudioSource; the scripts set Linear.
		Logarithmic,
		Linear,
	}
}
