/*
 * Maps keyboard, mouse, gamepad, gyro tilt and on-screen touch input onto a fixed set of game
 * actions, with a primary and a secondary binding slot per action stored in
 * saveLoadSettings.currentSettingsData. SetDefaultsorSettings fills those slots, GetInput merges
 * every source into one strength from 0 to 1 per InputRequest, and UpdateButtonBits turns the
 * strengths into held and newly-pressed bit masks that ButtonDownGet reads. Rebinding runs in
 * order: SetKeyChanging records axis baselines and the target slot, settingnewKey must be true,
 * and UpdateInputs is then polled until ReciveHitKey captures a new input. GetText, GetTextIf360
 * and GetItemName render bindings as labels or short codes. All state is static and shared by
 * every caller.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The component instance only applies binding defaults when it starts; every other member is
/// static, so all callers share one set of input state regardless of how many instances exist.
/// </summary>
[Serializable]
public class BindingTest : MonoBehaviour
{
	/// <summary>
	/// When true, a held left mouse button counts as mobileSkip, and mouse clicks and mouse motion
	/// stop driving SHOOT, BOMB and the four movement directions in GetInput.
	/// </summary>
	[NonSerialized]
	public static bool iggnoreMouse;

	/// <summary>
	/// Gates UpdateInputs: while false that method returns at once; it is cleared there after a
	/// captured binding has been stored.
	/// </summary>
	[NonSerialized]
	public static bool settingnewKey;

	/// <summary>
	/// Gates MouseToKey; while false it returns a zero vector, so mouse motion adds nothing to
	/// GetInput. SetDefaultsorSettings sets it to true.
	/// </summary>
	[NonSerialized]
	public static bool mouseMovementOn;

	/// <summary>
	/// Bit i is set when GetInput((InputRequest)i) exceeded 0.1 during the latest UpdateButtonBits
	/// call.
	/// </summary>
	[NonSerialized]
	public static int ButtonBits;

	/// <summary>
	/// Holds only the bits that went from clear to set between the last two UpdateButtonBits calls,
	/// giving one-shot presses for ButtonDownGet.
	/// </summary>
	[NonSerialized]
	public static int BounceButtonBits;

	/// <summary>
	/// Forces SHOOT to full strength in GetInput while onScreenControls is true.
	/// </summary>
	[NonSerialized]
	public static bool onScreenShoot;

	[NonSerialized]
	public static bool onScreenBomb;

	[NonSerialized]
	public static bool onScreenPause;

	/// <summary>
	/// Cached mouse delta for the current frame; MouseToKey refreshes it once per frame and clamps
	/// both components to the range -1 to 1.
	/// </summary>
	[NonSerialized]
	public static Vector2 moveDirection;

	/// <summary>
	/// Set to true by GetInput whenever a key, button or stick binding contributes to an action; no
	/// method here clears it.
	/// </summary>
	[NonSerialized]
	public static bool touchControllsHidden;

	/// <summary>
	/// Phase flag for UpdateInputs: false while waiting for the input that opened rebinding to be
	/// released, true once a new input may be captured.
	/// </summary>
	[NonSerialized]
	public static bool FrameAfter;

	/// <summary>
	/// Joystick names taken from Input.GetJoystickNames via SetUpInputNames; it stays null until
	/// that runs.
	/// </summary>
	[NonSerialized]
	public static string[] CurrentInputs;

	/// <summary>
	/// Threshold a bound stick axis must pass, in its bound direction, before GetInput counts it;
	/// ReciveHitKey uses its own 0.5 literal instead.
	/// </summary>
	[NonSerialized]
	private static float deadZone = 0.5f;

	/// <summary>
	/// Rebinding target: x of 0 selects the primary slot and any other value the secondary one, and
	/// y is the 1-based slot number. A y of 999 stops UpdateInputs from storing anything; after a
	/// store both components are reset to 0.
	/// </summary>
	[NonSerialized]
	public static Vector2 SettingKey = new Vector2(0f, 0f);

	[NonSerialized]
	public static string MoveUpPrime = string.Empty;

	[NonSerialized]
	public static string MoveDownPrime = string.Empty;

	[NonSerialized]
	public static string MoveLeftPrime = string.Empty;

	[NonSerialized]
	public static string MoveRightPrime = string.Empty;

	[NonSerialized]
	public static string MoveUpSec = string.Empty;

	[NonSerialized]
	public static string MoveDownSec = string.Empty;

	[NonSerialized]
	public static string MoveLeftSec = string.Empty;

	[NonSerialized]
	public static string MoveRightSec = string.Empty;

	[NonSerialized]
	public static string LookUpPrime = string.Empty;

	[NonSerialized]
	public static string LookDownPrime = string.Empty;

	[NonSerialized]
	public static string LookLeftPrime = string.Empty;

	[NonSerialized]
	public static string LookRightPrime = string.Empty;

	[NonSerialized]
	public static string LookUpSec = string.Empty;

	[NonSerialized]
	public static string LookDownSec = string.Empty;

	[NonSerialized]
	public static string LookLeftSec = string.Empty;

	[NonSerialized]
	public static string LookRightSec = string.Empty;

	[NonSerialized]
	public static string ShootPrime = string.Empty;

	[NonSerialized]
	public static string BombPrime = string.Empty;

	[NonSerialized]
	public static string PauseOkPrime = string.Empty;

	[NonSerialized]
	public static string ShootSec = string.Empty;

	[NonSerialized]
	public static string BombSec = string.Empty;

	[NonSerialized]
	public static string PauseOkSec = string.Empty;

	[NonSerialized]
	public static string MenuNavUpPrime = string.Empty;

	[NonSerialized]
	public static string MenuNavDownPrime = string.Empty;

	[NonSerialized]
	public static string MenuNavLeftPrime = string.Empty;

	[NonSerialized]
	public static string MenuNavRightPrime = string.Empty;

	[NonSerialized]
	public static string MenuNavUpSec = string.Empty;

	[NonSerialized]
	public static string MenuNavDownSec = string.Empty;

	[NonSerialized]
	public static string MenuNavLeftSec = string.Empty;

	[NonSerialized]
	public static string MenuNavRightSec = string.Empty;

	[NonSerialized]
	public static string MenuOkPrime = string.Empty;

	[NonSerialized]
	public static string MenuOkSec = string.Empty;

	[NonSerialized]
	public static string MenuCancelPrime = string.Empty;

	[NonSerialized]
	public static string MenuCancelSec = string.Empty;

	/// <summary>
	/// When true, GetInput also merges onScreenValue and the three on-screen button flags into the
	/// result.
	/// </summary>
	[NonSerialized]
	public static bool onScreenControls = true;

	/// <summary>
	/// Touch stick value returned by GetOnScreenInput; GetInput reads positive y as UP, negative y
	/// as DOWN, positive x as RIGHT and negative x as LEFT.
	/// </summary>
	[NonSerialized]
	public static Vector2 onScreenValue = new Vector2(0f, 0f);

	/// <summary>
	/// In Dogfight, GetInput swaps UP and DOWN unless the saved invertYAxis setting is on.
	/// </summary>
	[NonSerialized]
	public static CurrentLevel CurrentLevelType = CurrentLevel.MenuBombingStrafing;

	/// <summary>
	/// Frame number of the latest mouse read in MouseToKey; a different frame count triggers a
	/// fresh read.
	/// </summary>
	[NonSerialized]
	public static int expectedFrame = 999;

	/// <summary>
	/// Written only through MouseHideCalc: true after menu navigation produces input, false after
	/// any mouse motion.
	/// </summary>
	[NonSerialized]
	public static bool HiddenMouse = true;

	/// <summary>
	/// Axis readings captured by RecordAllAxisPossitionsforChange; entries 1 to 15 match "Axis1" to
	/// "Axis15" and entry 0 is never filled.
	/// </summary>
	[NonSerialized]
	public static float[] previousAxisValues = new float[16];

	public virtual void Start()
	{
		// Applies defaults as soon as the component starts, so any binding slot still unset gets a
		// value before input is read.
		SetDefaultsorSettings();
	}

	public static void LinkGamepad()
	{
		// Reapplies defaults before GlobalVars.BuildDevice runs, so the device is built against
		// filled binding slots.
		SetDefaultsorSettings();
		GlobalVars.BuildDevice();
	}

	public virtual void Update()
	{
	}

	public static void DefaultControlls()
	{
		// Marks every slot unset so the call below rebuilds the full default set even on platforms
		// where SetDefaultsorSettings only fills unset slots. The loop length comes from the
		// primary array, so the secondary array must be at least as long.
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length((System.Array)(object)saveLoadSettings.currentSettingsData.newkeyBindingsPrime); i++)
		{
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[i].inputTypeUsed = inputType.unset;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[i].inputTypeUsed = inputType.unset;
		}
		SetDefaultsorSettings();
	}

	/// <summary>
	/// Writes the default bindings for slots 0 to 17, so both binding arrays must hold at least 18
	/// entries. The layout follows GetBindingIDFromInputEnum: slots 0 to 3 are movement, 4 to 7 are
	/// the L-directions, 8 is SHOOT, 9 BOMB, 10 PAUSE and 11 TOGGLEPOV, while 12 to 17 carry arrow
	/// keys, Return and Escape for the slots after that.
	/// </summary>
	public static void SetDefaultsorSettings()
	{
		// On these three platforms, saved bindings survive because only slots still marked unset
		// are filled; on every other platform the else branch overwrites all defaults
		// unconditionally.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer)
		{
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].keyIfKey = KeyCode.W;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[0].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[0].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[0].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[0].postivieIfAxis = false;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[1].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[1].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[1].keyIfKey = KeyCode.S;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[1].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[1].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[1].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[1].postivieIfAxis = true;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[2].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[2].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[2].keyIfKey = KeyCode.A;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[2].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[2].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[2].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[2].postivieIfAxis = false;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[3].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[3].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[3].keyIfKey = KeyCode.D;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[3].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[3].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[3].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[3].postivieIfAxis = true;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[4].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[4].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[4].keyIfKey = KeyCode.Keypad8;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[4].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[4].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[4].axisIDIf = "Axis5";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[4].postivieIfAxis = false;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[5].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[5].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[5].keyIfKey = KeyCode.Keypad2;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[5].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[5].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[5].axisIDIf = "Axis5";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[5].postivieIfAxis = true;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[6].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[6].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[6].keyIfKey = KeyCode.Keypad4;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[6].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[6].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[6].axisIDIf = "Axis4";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[6].postivieIfAxis = false;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[7].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[7].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[7].keyIfKey = KeyCode.Keypad6;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[7].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[7].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[7].axisIDIf = "Axis4";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[7].postivieIfAxis = true;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[8].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[8].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[8].keyIfKey = KeyCode.Space;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[8].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[8].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[8].axisIDIf = "Axis3";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[8].postivieIfAxis = false;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[9].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[9].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[9].keyIfKey = KeyCode.E;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[9].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[9].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[9].axisIDIf = "Axis3";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[9].postivieIfAxis = true;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[10].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[10].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[10].keyIfKey = KeyCode.Escape;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[10].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[10].inputTypeUsed = inputType.button;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[10].buttonIdIf = "Button8";
			}
			// Primary slot 11 is reset to unset on every call, even when a saved binding exists,
			// while secondary slot 11 is left as it is.
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[11].inputTypeUsed = inputType.unset;
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[12].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[12].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[12].keyIfKey = KeyCode.UpArrow;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[12].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[12].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[12].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[12].postivieIfAxis = false;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[13].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[13].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[13].keyIfKey = KeyCode.DownArrow;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[13].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[13].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[13].axisIDIf = "Axis2";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[13].postivieIfAxis = true;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[14].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[14].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[14].keyIfKey = KeyCode.LeftArrow;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[14].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[14].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[14].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[14].postivieIfAxis = false;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[15].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[15].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[15].keyIfKey = KeyCode.RightArrow;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[15].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[15].inputTypeUsed = inputType.joystick;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[15].axisIDIf = "Axis1";
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[15].postivieIfAxis = true;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[16].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[16].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[16].keyIfKey = KeyCode.Return;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[16].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[16].inputTypeUsed = inputType.button;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[16].buttonIdIf = "Button1";
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[17].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[17].inputTypeUsed = inputType.key;
				saveLoadSettings.currentSettingsData.newkeyBindingsPrime[17].keyIfKey = KeyCode.Escape;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[17].inputTypeUsed == inputType.unset)
			{
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[17].inputTypeUsed = inputType.button;
				saveLoadSettings.currentSettingsData.newkeyBindingsSec[17].buttonIdIf = "Button2";
			}
		}
		else
		{
			// Same keyboard defaults as the desktop branch, but the secondary axes for slots 4 to
			// 9 differ, and every value is written whether or not the slot was already set.
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].keyIfKey = KeyCode.W;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[0].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[0].axisIDIf = "Axis2";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[0].postivieIfAxis = false;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[1].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[1].keyIfKey = KeyCode.S;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[1].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[1].axisIDIf = "Axis2";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[1].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[2].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[2].keyIfKey = KeyCode.A;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[2].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[2].axisIDIf = "Axis1";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[2].postivieIfAxis = false;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[3].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[3].keyIfKey = KeyCode.D;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[3].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[3].axisIDIf = "Axis1";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[3].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[4].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[4].keyIfKey = KeyCode.Keypad8;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[4].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[4].axisIDIf = "Axis4";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[4].postivieIfAxis = false;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[5].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[5].keyIfKey = KeyCode.Keypad2;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[5].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[5].axisIDIf = "Axis4";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[5].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[6].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[6].keyIfKey = KeyCode.Keypad4;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[6].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[6].axisIDIf = "Axis3";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[6].postivieIfAxis = false;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[7].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[7].keyIfKey = KeyCode.Keypad6;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[7].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[7].axisIDIf = "Axis3";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[7].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[8].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[8].keyIfKey = KeyCode.Space;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[8].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[8].axisIDIf = "Axis8";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[8].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[9].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[9].keyIfKey = KeyCode.E;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[9].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[9].axisIDIf = "Axis7";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[9].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[10].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[10].keyIfKey = KeyCode.Escape;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[10].inputTypeUsed = inputType.button;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[10].buttonIdIf = "Button8";
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[11].inputTypeUsed = inputType.unset;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[12].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[12].keyIfKey = KeyCode.UpArrow;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[12].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[12].axisIDIf = "Axis2";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[12].postivieIfAxis = false;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[13].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[13].keyIfKey = KeyCode.DownArrow;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[13].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[13].axisIDIf = "Axis2";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[13].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[14].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[14].keyIfKey = KeyCode.LeftArrow;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[14].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[14].axisIDIf = "Axis1";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[14].postivieIfAxis = false;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[15].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[15].keyIfKey = KeyCode.RightArrow;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[15].inputTypeUsed = inputType.joystick;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[15].axisIDIf = "Axis1";
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[15].postivieIfAxis = true;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[16].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[16].keyIfKey = KeyCode.Return;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[16].inputTypeUsed = inputType.button;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[16].buttonIdIf = "Button1";
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[17].inputTypeUsed = inputType.key;
			saveLoadSettings.currentSettingsData.newkeyBindingsPrime[17].keyIfKey = KeyCode.Escape;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[17].inputTypeUsed = inputType.button;
			saveLoadSettings.currentSettingsData.newkeyBindingsSec[17].buttonIdIf = "Button2";
		}
		// Mouse motion is switched on whenever defaults are applied, whichever branch ran.
		mouseMovementOn = true;
	}

	public static void SaveSettings()
	{
		// Persistence is delegated entirely to saveLoadSettings; nothing here writes the binding
		// arrays to storage itself.
		saveLoadSettings.Serialize();
	}

	/// <summary>
	/// True when Unity reports any key or mouse button held, or when any of the joystick buttons
	/// "Button1" to "Button15" is held.
	/// </summary>
	public static bool AnyKey()
	{
		if (Input.anyKey)
		{
			return true;
		}
		for (int i = 1; i < 16; i++)
		{
			if (Input.GetButton(RuntimeServices.op_Addition("Button", i.ToString())))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// While the GlobalVars overlay flag is set, neither mask changes, so held bits keep their
	/// previous values and the newly-pressed bits are not recomputed.
	/// </summary>
	public static void UpdateButtonBits()
	{
		if (!GlobalVars.steamOverlayVisible)
		{
			// The inverted old mask is kept so that, after the new mask is built, an AND leaves
			// only newly set bits. Example: old 0101 and new 0110 give ~0101 & 0110 = 0010, so
			// only action 1 counts as a fresh press.
			BounceButtonBits = ~ButtonBits;
			// Treats the InputRequest values as 0 to count-1, each mapped to bit i; this call asks
			// GetInput for every action, so it also runs GetInput's side effects for each of them.
			int inputCount = Enum.GetNames(typeof(InputRequest)).Length;
			ButtonBits = 0;
			for (int i = 0; i < inputCount; i++)
			{
				// The threshold is above 0.1, so a faint stick or tilt value does not register as
				// held.
				if (!(GetInput((InputRequest)i) <= 0.1f))
				{
					ButtonBits |= 1 << i;
				}
			}
			BounceButtonBits &= ButtonBits;
		}
	}

	public static Vector2 GetOnScreenInput()
	{
		return onScreenValue;
	}

	/// <summary>
	/// Reads the mouse axes at most once per frame, so the many calls GetInput makes in a single
	/// frame all see the same delta.
	/// </summary>
	public static Vector2 MouseToKey()
	{
		if (mouseMovementOn)
		{
			if (expectedFrame != Time.frameCount)
			{
				expectedFrame = Time.frameCount;
				moveDirection = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
			}
			// Multiplying by 1 keeps the scale unchanged; the clamp bounds each component to the
			// range -1 to 1 so it can be used directly as a strength.
			moveDirection.x = Mathf.Clamp(moveDirection.x * 1f, -1f, 1f);
			moveDirection.y = Mathf.Clamp(moveDirection.y * 1f, -1f, 1f);
			return moveDirection;
		}
		return new Vector2(0f, 0f);
	}

	/// <summary>
	/// True only on the UpdateButtonBits call where the action's bit first became set; holding the
	/// input clears it again on the next update.
	/// </summary>
	public static bool ButtonDownGet(InputRequest InputReq)
	{
		return (BounceButtonBits & (1 << UnityBuiltins.parseInt((int)InputReq))) != 0;
	}

	/// <summary>
	/// Builds one strength by layering sources in order: mouse clicks, gyro tilt, mouse motion, the
	/// primary binding, the secondary binding, then on-screen controls. The result is clamped to
	/// the range 0 to 1. Later sources mostly only raise the value, but mouse motion replaces the
	/// gyro value outright.
	/// </summary>
	public static float GetInput(InputRequest InputReq)
	{
		float primaryAxis = default(float);
		bool isTrue = true;
		float strength = 0f;
		// The mouse button is split by the ignore flag: with it set, a left click only counts as
		// mobileSkip; with it clear, a left click counts as SHOOT and releasing the right button
		// counts as BOMB.
		if (InputReq == InputRequest.mobileSkip && iggnoreMouse == isTrue && Input.GetMouseButton(0))
		{
			strength = 1f;
		}
		if (InputReq == InputRequest.SHOOT && !iggnoreMouse && Input.GetMouseButton(0))
		{
			strength = 1f;
		}
		if (InputReq == InputRequest.BOMB && !iggnoreMouse && Input.GetMouseButtonUp(1))
		{
			strength = 1f;
		}
		// The swap happens after the mouse-click checks but before every binding lookup, so in
		// Dogfight without inversion an UP request reads DOWN's gyro direction, mouse direction,
		// bindings and on-screen value, and the reverse.
		if (!saveLoadSettings.currentSettingsData.invertYAxis && CurrentLevelType == CurrentLevel.Dogfight)
		{
			if (InputReq == InputRequest.UP)
			{
				InputReq = InputRequest.DOWN;
			}
			else if (InputReq == InputRequest.DOWN)
			{
				InputReq = InputRequest.UP;
			}
		}
		// Gyro tilt feeds the directions by sign: positive x drives UP, negative x DOWN, positive
		// y LEFT and negative y RIGHT, each as the magnitude.
		Vector2 gyroTilt = GyroForceGet.GetXYFromRotation();
		if (InputReq == InputRequest.UP)
		{
			if (!(gyroTilt.x <= 0.0))
			{
				strength = Mathf.Abs(gyroTilt.x);
			}
			// Mouse motion overwrites any gyro value here instead of taking the larger one; for
			// example a tilt of 0.8 followed by a mouse y of 0.2 leaves UP at 0.2.
			if (!iggnoreMouse && !(MouseToKey().y <= 0f))
			{
				strength = MouseToKey().y;
			}
		}
		if (InputReq == InputRequest.DOWN)
		{
			if (!(gyroTilt.x >= 0.0))
			{
				strength = Mathf.Abs(gyroTilt.x);
			}
			if (!iggnoreMouse && !(MouseToKey().y >= 0f))
			{
				strength = 0f - MouseToKey().y;
			}
		}
		if (InputReq == InputRequest.LEFT)
		{
			if (!(gyroTilt.y <= 0.0))
			{
				strength = Mathf.Abs(gyroTilt.y);
			}
			if (!iggnoreMouse && !(MouseToKey().x >= 0f))
			{
				strength = 0f - MouseToKey().x;
			}
		}
		if (InputReq == InputRequest.RIGHT)
		{
			if (!(gyroTilt.y >= 0.0))
			{
				strength = Mathf.Abs(gyroTilt.y);
			}
			if (!iggnoreMouse && !(MouseToKey().x <= 0f))
			{
				strength = MouseToKey().x;
			}
		}
		// Slot lookup uses the request's numeric value as the array index, so InputRequest values
		// double as 0-based binding slots here.
		if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].inputTypeUsed == inputType.key)
		{
			// A held key or button only raises the strength to 1, so it never lowers a value
			// already at full strength.
			if (Input.GetKey(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].keyIfKey) && !(strength >= 1f))
			{
				strength = 1f;
				touchControllsHidden = true;
			}
		}
		else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].inputTypeUsed == inputType.button)
		{
			if (Input.GetButton(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].buttonIdIf) && !(strength >= 1f))
			{
				strength = 1f;
				touchControllsHidden = true;
			}
		}
		else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].inputTypeUsed == inputType.joystick)
		{
			primaryAxis = Input.GetAxis(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].axisIDIf);
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputReq].postivieIfAxis == isTrue)
			{
				// An axis counts only past the dead zone in the bound direction and only if it
				// beats the current strength. Example: with negative binding and a reading of
				// -0.7, -0.7 is below -0.5 and 0.7 exceeds 0, so strength becomes 0.7; a reading
				// of -0.4 is ignored.
				if (!(primaryAxis <= deadZone) && !(strength >= Mathf.Abs(primaryAxis)))
				{
					strength = Mathf.Abs(primaryAxis);
					touchControllsHidden = true;
				}
			}
			else if (!(primaryAxis >= 0f - deadZone) && !(strength >= Mathf.Abs(primaryAxis)))
			{
				strength = Mathf.Abs(primaryAxis);
				touchControllsHidden = true;
			}
		}
		float secondaryAxis = default(float);
		// The secondary slot follows the same rules as the primary one, so whichever binding reads
		// stronger wins.
		if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].inputTypeUsed == inputType.key)
		{
			if (Input.GetKey(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].keyIfKey) && !(strength >= 1f))
			{
				strength = 1f;
				touchControllsHidden = true;
			}
		}
		else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].inputTypeUsed == inputType.button)
		{
			if (Input.GetButton(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].buttonIdIf) && !(strength >= 1f))
			{
				strength = 1f;
				touchControllsHidden = true;
			}
		}
		else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].inputTypeUsed == inputType.joystick)
		{
			secondaryAxis = Input.GetAxis(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].axisIDIf);
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputReq].postivieIfAxis == isTrue)
			{
				if (!(secondaryAxis <= deadZone) && !(strength >= Mathf.Abs(secondaryAxis)))
				{
					strength = Mathf.Abs(secondaryAxis);
					touchControllsHidden = true;
				}
			}
			else if (!(secondaryAxis >= 0f - deadZone) && !(strength >= Mathf.Abs(secondaryAxis)))
			{
				strength = Mathf.Abs(secondaryAxis);
				touchControllsHidden = true;
			}
		}
		if (onScreenControls)
		{
			switch (InputReq)
			{
			case InputRequest.UP:
				// The touch stick only raises UP or RIGHT when its matching component is positive
				// and larger than the current strength.
				if (!(strength >= GetOnScreenInput().y) && !(GetOnScreenInput().y <= 0f))
				{
					strength = Mathf.Abs(GetOnScreenInput().y);
				}
				break;
			case InputRequest.DOWN:
				// For DOWN and LEFT the test compares strength, which is never negative at this
				// point, with a negative component, so any negative on-screen value sets the
				// strength to its magnitude. Example: strength 0.9 with on-screen y of -0.3
				// becomes 0.3.
				if (!(strength <= GetOnScreenInput().y) && !(GetOnScreenInput().y >= 0f))
				{
					strength = Mathf.Abs(GetOnScreenInput().y);
				}
				break;
			case InputRequest.RIGHT:
				if (!(strength >= GetOnScreenInput().x) && !(GetOnScreenInput().x <= 0f))
				{
					strength = Mathf.Abs(GetOnScreenInput().x);
				}
				break;
			case InputRequest.LEFT:
				if (!(strength <= GetOnScreenInput().x) && !(GetOnScreenInput().x >= 0f))
				{
					strength = Mathf.Abs(GetOnScreenInput().x);
				}
				break;
			case InputRequest.SHOOT:
				if (onScreenShoot)
				{
					strength = 1f;
				}
				break;
			case InputRequest.BOMB:
				if (onScreenBomb)
				{
					strength = 1f;
				}
				break;
			case InputRequest.PAUSE:
				if (onScreenPause)
				{
					strength = 1f;
				}
				break;
			}
		}
		// The clamp keeps the result between 0 and 1 even if a source returned more.
		strength = Mathf.Clamp(strength, 0f, 1f);
		switch (InputReq)
		{
		case InputRequest.MenuNavUp:
		case InputRequest.MenuNavDown:
		case InputRequest.MenuNavLeft:
		case InputRequest.MenuNavRight:
			// Any menu-navigation input sets HiddenMouse to true through MouseHideCalc.
			if (strength != 0f)
			{
				MouseHideCalc(true);
			}
			break;
		}
		// Any nonzero mouse delta sets HiddenMouse back to false after the menu check, so mouse
		// motion wins when both happen in the same call.
		if (MouseToKey().y > 0f || MouseToKey().y < 0f || MouseToKey().x > 0f || MouseToKey().x < 0f)
		{
			MouseHideCalc(false);
		}
		return strength;
	}

	/// <summary>
	/// HiddenMouse ends equal to MouseUsed either way; the comparison only skips a write when the
	/// value is already the same.
	/// </summary>
	public static void MouseHideCalc(bool MouseUsed)
	{
		if (MouseUsed != HiddenMouse)
		{
			HiddenMouse = MouseUsed;
		}
	}

	/// <summary>
	/// Baselines are recorded before the target is set, so ReciveHitKey can later ignore axes that
	/// have not moved since this call. Clearing FrameAfter makes UpdateInputs first wait for Return
	/// and Button1 to be released.
	/// </summary>
	public static void SetKeyChanging(Vector2 ButtonID)
	{
		RecordAllAxisPossitionsforChange();
		SettingKey = ButtonID;
		FrameAfter = false;
	}

	/// <summary>
	/// Meant to be polled each frame while settingnewKey is true; a binding is stored only on a
	/// later call than the one that set FrameAfter.
	/// </summary>
	public static void UpdateInputs()
	{
		if (!settingnewKey)
		{
			return;
		}
		ControllSettings controllSettings = ReciveHitKey();
		if (!FrameAfter)
		{
			// Return and "Button1" are the default menu-confirm inputs (slot 16), so capture is
			// held off until the captured input is neither of them, which stops the press that
			// opened rebinding from becoming the new binding.
			if (controllSettings.keyIfKey != KeyCode.Return && controllSettings.buttonIdIf != "Button1")
			{
				FrameAfter = true;
			}
		}
		else
		{
			// Nothing pressed yet: the method keeps waiting and leaves settingnewKey on.
			if (controllSettings.inputTypeUsed == inputType.unset)
			{
				return;
			}
			// A y of 999 blocks the store, and settingnewKey stays true, so rebinding keeps
			// running without writing anything.
			if (!(SettingKey.y == 999f))
			{
				if (SettingKey.x == 0f)
				{
					// The 1-based slot is converted to an array index; for example, SettingKey (1,
					// 9) writes the captured input into newkeyBindingsSec[8], the SHOOT slot.
					saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(SettingKey.y - 1f)] = controllSettings;
				}
				else
				{
					saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(SettingKey.y - 1f)] = controllSettings;
				}
				// Clearing the flag and the target ends rebinding; a later SetKeyChanging call is
				// needed to start another.
				settingnewKey = false;
				SettingKey.y = 0f;
				SettingKey.x = 0f;
			}
		}
	}

	public static void SetCurrInputs(string[] InputsIn)
	{
		CurrentInputs = InputsIn;
	}

	public static void SetUpInputNames()
	{
		SetCurrInputs(Input.GetJoystickNames());
	}

	/// <summary>
	/// Returns a display label for one binding, with y 1-based and x selecting primary (0) or
	/// secondary. The pad-specific label wins when GetTextIf360 produces one; otherwise a key,
	/// button or axis label is built, and an unset slot yields "N/A".
	/// </summary>
	public static string GetText(Vector2 InputInput)
	{
		string textIf360 = GetTextIf360(InputInput);
		if (textIf360 != string.Empty)
		{
			return textIf360;
		}
		if (InputInput.x == 0f)
		{
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.key)
			{
				// Key labels pair the translated "#KeyboardKey" text with the KeyCode enum name,
				// for example the text followed by " W".
				return RuntimeServices.op_Addition(RuntimeServices.op_Addition(Translator.GetText("#KeyboardKey"), " "), ((Enum)saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].keyIfKey).ToString());
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.button)
			{
				return RuntimeServices.op_Addition(RuntimeServices.op_Addition(Translator.GetText("#ButtonKey"), " "), saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf);
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.joystick)
			{
				string sign = " +";
				if (!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis)
				{
					sign = " -";
				}
				// The axis number is read from fixed positions in the id: "Axis2" has length 5 and
				// gives "2", while "Axis10" has length 6 and gives "10". The id must be at least 5
				// characters long, or the index throws.
				string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf[4].ToString();
				if (UnityScript.Lang.Extensions.get_length(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf) == 6)
				{
					axisNumber = RuntimeServices.op_Addition(axisNumber, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf[5].ToString());
				}
				// Result shape: translated "#Axis", a space, the number, then " +" or " -", for
				// example "… 5 -" for a negative Axis5 binding.
				return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Translator.GetText("#Axis"), " "), axisNumber), sign);
			}
			return "N/A";
		}
		// Same construction as the primary branch, but reading the secondary array.
		if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.key)
		{
			return RuntimeServices.op_Addition(RuntimeServices.op_Addition(Translator.GetText("#KeyboardKey"), " "), ((Enum)saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].keyIfKey).ToString());
		}
		if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.button)
		{
			return RuntimeServices.op_Addition(RuntimeServices.op_Addition(Translator.GetText("#ButtonKey"), " "), saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf);
		}
		if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.joystick)
		{
			string sign = " +";
			if (!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis)
			{
				sign = " -";
			}
			string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf[4].ToString();
			if (UnityScript.Lang.Extensions.get_length(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf) == 6)
			{
				axisNumber = RuntimeServices.op_Addition(axisNumber, saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf[5].ToString());
			}
			return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Translator.GetText("#Axis"), " "), axisNumber), sign);
		}
		return "N/A";
	}

	/// <summary>
	/// Returns a pad-specific label only when some joystick name contains "XBOX" or "360";
	/// otherwise, and for key bindings or ids not listed, it returns an empty string so GetText
	/// falls back to its generic labels. CurrentInputs must already be set, since it is read
	/// without a null check.
	/// </summary>
	public static string GetTextIf360(Vector2 InputInput)
	{
		bool isTrue = true;
		string result = string.Empty;
		bool xboxPadFound = false;
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length((System.Array)(object)CurrentInputs); i++)
		{
			if (CurrentInputs[i].Contains("XBOX") || CurrentInputs[i].Contains("360"))
			{
				xboxPadFound = true;
			}
		}
		if (xboxPadFound != isTrue)
		{
			return result;
		}
		// y is 1-based here, as in GetText; x of 0 selects the primary array and anything else the
		// secondary one.
		if (InputInput.x == 0f)
		{
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.key)
			{
				result = string.Empty;
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.button)
			{
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button1")
				{
					result = "360 A";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button2")
				{
					result = "360 B";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button3")
				{
					result = "360 X";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button4")
				{
					result = "360 Y";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button5")
				{
					result = "360 LB";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button6")
				{
					result = "360 RB";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button7")
				{
					result = "360 Back";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button8")
				{
					result = "360 Start";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button9")
				{
					result = "360 LSD";
				}
				else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].buttonIdIf == "Button10")
				{
					result = "360 RSD";
				}
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.joystick)
			{
				// Each axis id is tested separately; the ids are distinct, so at most one of these
				// branches assigns a label.
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis2")
				{
					// The sign picks the word: a positive binding on Axis2 shows "#Down" and a
					// negative one "#Up".
					result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Up")) : RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Down")));
				}
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis1")
				{
					result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Left")) : RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Right")));
				}
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis5")
				{
					result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Up")) : RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Down")));
				}
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis4")
				{
					result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Left")) : RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Right")));
				}
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis7")
				{
					result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 D ", Translator.GetText("#Up")) : RuntimeServices.op_Addition("360 D  ", Translator.GetText("#Down")));
				}
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis6")
				{
					result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 D ", Translator.GetText("#Left")) : RuntimeServices.op_Addition("360 D ", Translator.GetText("#Right")));
				}
				// Axis9 and Axis10 get a label only when bound in the positive direction; a
				// negative binding leaves the result empty.
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis9" && saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis == isTrue)
				{
					result = "360 LT";
				}
				if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].axisIDIf == "Axis10" && saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)(InputInput.y - 1f)].postivieIfAxis == isTrue)
				{
					result = "360 RT";
				}
			}
		}
		else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.key)
		{
			result = string.Empty;
		}
		else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.button)
		{
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button1")
			{
				result = "360 A";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button2")
			{
				result = "360 B";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button3")
			{
				result = "360 X";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button4")
			{
				result = "360 Y";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button5")
			{
				result = "360 LB";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button6")
			{
				result = "360 RB";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button7")
			{
				result = "360 Back";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button8")
			{
				result = "360 Start";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button9")
			{
				result = "360 LSD";
			}
			else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].buttonIdIf == "Button10")
			{
				result = "360 RSD";
			}
		}
		else if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].inputTypeUsed == inputType.joystick)
		{
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis2")
			{
				result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Up")) : RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Down")));
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis1")
			{
				result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Left")) : RuntimeServices.op_Addition("360 LS ", Translator.GetText("#Right")));
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis5")
			{
				result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Up")) : RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Down")));
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis4")
			{
				result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Left")) : RuntimeServices.op_Addition("360 RS ", Translator.GetText("#Right")));
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis7")
			{
				result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 D ", Translator.GetText("#Up")) : RuntimeServices.op_Addition("360 D  ", Translator.GetText("#Down")));
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis6")
			{
				result = ((!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis) ? RuntimeServices.op_Addition("360 D ", Translator.GetText("#Left")) : RuntimeServices.op_Addition("360 D ", Translator.GetText("#Right")));
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis9" && saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis == isTrue)
			{
				result = "360 LT";
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].axisIDIf == "Axis10" && saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)(InputInput.y - 1f)].postivieIfAxis == isTrue)
			{
				result = "360 RT";
			}
		}
		return result;
	}

	/// <summary>
	/// Builds a short binding code with y as a 0-based slot, unlike GetText. Keys give "KB" plus
	/// the KeyCode name, buttons "BT" plus the number, and axes "AP" or "AN" plus the number for
	/// the positive or negative direction; an unset slot gives an empty string.
	/// </summary>
	public static string GetItemName(Vector2 InputInput)
	{
		if (InputInput.x == 0f)
		{
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].inputTypeUsed == inputType.key)
			{
				return RuntimeServices.op_Addition("KB", ((Enum)saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].keyIfKey).ToString());
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].inputTypeUsed == inputType.button)
			{
				// The number is read from fixed positions: "Button8" (length 7) gives "BT8" and
				// "Button12" (length 8) gives "BT12". The id must be at least 7 characters long.
				string buttonCode = RuntimeServices.op_Addition("BT", saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].buttonIdIf[6].ToString());
				if (UnityScript.Lang.Extensions.get_length(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].buttonIdIf) == 8)
				{
					buttonCode = RuntimeServices.op_Addition(buttonCode, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].buttonIdIf[7].ToString());
				}
				return buttonCode;
			}
			if (saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].inputTypeUsed == inputType.joystick)
			{
				bool isPositive = true;
				if (!saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].postivieIfAxis)
				{
					isPositive = false;
				}
				// Axis numbers are read as in GetText; for example, a negative binding on "Axis3"
				// yields "AN3".
				string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].axisIDIf[4].ToString();
				if (UnityScript.Lang.Extensions.get_length(saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].axisIDIf) == 6)
				{
					axisNumber = RuntimeServices.op_Addition(axisNumber, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputInput.y].axisIDIf[5].ToString());
				}
				return ((!isPositive) ? RuntimeServices.op_Addition("AN", axisNumber) : RuntimeServices.op_Addition("AP", axisNumber));
			}
			return string.Empty;
		}
		// Secondary slot, built with the same code rules as the primary branch.
		if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].inputTypeUsed == inputType.key)
		{
			return RuntimeServices.op_Addition("KB", ((Enum)saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].keyIfKey).ToString());
		}
		if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].inputTypeUsed == inputType.button)
		{
			string buttonCode = RuntimeServices.op_Addition("BT", saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].buttonIdIf[6].ToString());
			if (UnityScript.Lang.Extensions.get_length(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].buttonIdIf) == 8)
			{
				buttonCode = RuntimeServices.op_Addition(buttonCode, saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].buttonIdIf[7].ToString());
			}
			return buttonCode;
		}
		if (saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].inputTypeUsed == inputType.joystick)
		{
			bool isPositive = true;
			if (!saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].postivieIfAxis)
			{
				isPositive = false;
			}
			string axisNumber = saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].axisIDIf[4].ToString();
			if (UnityScript.Lang.Extensions.get_length(saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].axisIDIf) == 6)
			{
				axisNumber = RuntimeServices.op_Addition(axisNumber, saveLoadSettings.currentSettingsData.newkeyBindingsSec[(int)InputInput.y].axisIDIf[5].ToString());
			}
			return ((!isPositive) ? RuntimeServices.op_Addition("AN", axisNumber) : RuntimeServices.op_Addition("AP", axisNumber));
		}
		return string.Empty;
	}

	/// <summary>
	/// Unlike GetTextIf360, this method checks for a null name list and prints a message before
	/// returning false. It returns true on the first joystick name containing "XBOX" or "360".
	/// </summary>
	public static bool GetXboxControllerPluggedIn()
	{
		if (RuntimeServices.op_Equality((object)CurrentInputs, (object)null))
		{
			MonoBehaviour.print((object)"TWAS NULL");
			return false;
		}
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length((System.Array)(object)CurrentInputs); i++)
		{
			if (CurrentInputs[i].Contains("XBOX") || CurrentInputs[i].Contains("360"))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Prints the request, then maps it to a 0-based slot for GetItemName; any request after
	/// TOGGLEPOV returns an empty string. primary chooses x of 0 or 1.
	/// </summary>
	public static string GetBindingIDFromInputEnum(InputRequest inputEnum, bool primary)
	{
		MonoBehaviour.print((object)inputEnum);
		int index = 0;
		if (!primary)
		{
			index = 1;
		}
		InputRequest inputRequest = inputEnum;
		switch (inputRequest)
		{
		case InputRequest.UP:
			return GetItemName(new Vector2((float)index, 0f));
		case InputRequest.DOWN:
			return GetItemName(new Vector2((float)index, 1f));
		case InputRequest.LEFT:
			return GetItemName(new Vector2((float)index, 2f));
		case InputRequest.RIGHT:
			return GetItemName(new Vector2((float)index, 3f));
		case InputRequest.LUP:
			return GetItemName(new Vector2((float)index, 4f));
		case InputRequest.LDOWN:
			return GetItemName(new Vector2((float)index, 5f));
		case InputRequest.LLEFT:
			return GetItemName(new Vector2((float)index, 6f));
		case InputRequest.LRIGHT:
			return GetItemName(new Vector2((float)index, 7f));
		case InputRequest.SHOOT:
			return GetItemName(new Vector2((float)index, 8f));
		case InputRequest.BOMB:
			return GetItemName(new Vector2((float)index, 9f));
		case InputRequest.PAUSE:
			return GetItemName(new Vector2((float)index, 10f));
		case InputRequest.TOGGLEPOV:
			return GetItemName(new Vector2((float)index, 11f));
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Same mapping as GetBindingIDFromInputEnum, but each slot number is one higher because
	/// GetText expects a 1-based y; for example, SHOOT becomes y 9, the slot at index 8.
	/// </summary>
	public static string GetButtonTextFromInputEnum(InputRequest inputEnum, bool primary)
	{
		MonoBehaviour.print((object)inputEnum);
		int index = 0;
		if (!primary)
		{
			index = 1;
		}
		InputRequest inputRequest = inputEnum;
		switch (inputRequest)
		{
		case InputRequest.UP:
			return GetText(new Vector2((float)index, 1f));
		case InputRequest.DOWN:
			return GetText(new Vector2((float)index, 2f));
		case InputRequest.LEFT:
			return GetText(new Vector2((float)index, 3f));
		case InputRequest.RIGHT:
			return GetText(new Vector2((float)index, 4f));
		case InputRequest.LUP:
			return GetText(new Vector2((float)index, 5f));
		case InputRequest.LDOWN:
			return GetText(new Vector2((float)index, 6f));
		case InputRequest.LLEFT:
			return GetText(new Vector2((float)index, 7f));
		case InputRequest.LRIGHT:
			return GetText(new Vector2((float)index, 8f));
		case InputRequest.SHOOT:
			return GetText(new Vector2((float)index, 9f));
		case InputRequest.BOMB:
			return GetText(new Vector2((float)index, 10f));
		case InputRequest.PAUSE:
			return GetText(new Vector2((float)index, 11f));
		case InputRequest.TOGGLEPOV:
			return GetText(new Vector2((float)index, 12f));
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Returns a held key or KeyCode.None. Later matches overwrite earlier ones, so the highest
	/// held value in the scanned range wins, and the arrow checks below override it.
	/// </summary>
	public static KeyCode FetchKey()
	{
		KeyCode result = KeyCode.None;
		// The loop casts each number from 0 to the count of KeyCode names, so it tests only codes
		// whose numeric value falls in that range, not every declared name.
		int keyCount = Enum.GetNames(typeof(KeyCode)).Length;
		for (int i = 0; i < keyCount; i++)
		{
			KeyCode keyCode = (KeyCode)Enum.ToObject(typeof(KeyCode), i);
			if (Input.GetKey(keyCode))
			{
				result = keyCode;
			}
		}
		// The arrows are tested separately, whether or not the loop reached them; when several are
		// held, the last one checked wins, in the order Up, Down, Right, Left.
		if (Input.GetKey(KeyCode.UpArrow))
		{
			result = KeyCode.UpArrow;
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			result = KeyCode.DownArrow;
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			result = KeyCode.RightArrow;
		}
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			result = KeyCode.LeftArrow;
		}
		return result;
	}

	public static void RecordAllAxisPossitionsforChange()
	{
		// A new array is allocated on each call; index 0 stays 0 because joystick axes are
		// numbered from 1.
		previousAxisValues = new float[16];
		for (int i = 1; i < 16; i++)
		{
			previousAxisValues[i] = Input.GetAxis(RuntimeServices.op_Addition("Axis", i.ToString()));
		}
	}

	/// <summary>
	/// Reports the input currently pressed, with a fixed priority: a key is set first, any held
	/// button overwrites it, and any moved axis overwrites both. Within buttons and axes, higher
	/// numbers win because the loop runs from 1 to 15.
	/// </summary>
	public static ControllSettings ReciveHitKey()
	{
		ControllSettings controllSettings = new ControllSettings();
		controllSettings.inputTypeUsed = inputType.unset;
		if (FetchKey() != KeyCode.None)
		{
			controllSettings.inputTypeUsed = inputType.key;
			// FetchKey runs a second time, so the stored key comes from this second scan.
			controllSettings.keyIfKey = FetchKey();
		}
		for (int i = 1; i < 16; i++)
		{
			if (Input.GetButton(RuntimeServices.op_Addition("Button", i.ToString())))
			{
				controllSettings.inputTypeUsed = inputType.button;
				controllSettings.buttonIdIf = RuntimeServices.op_Addition("Button", i.ToString());
			}
			// An axis counts only if its value has changed since RecordAllAxisPossitionsforChange,
			// so an axis already resting at -1 when rebinding began is ignored until it moves.
			if (previousAxisValues[i] != Input.GetAxis(RuntimeServices.op_Addition("Axis", i.ToString())))
			{
				// A moved axis must pass 0.5 either way; the sign sets the direction. Example:
				// Axis3 moving from 0 to -0.8 records "Axis3" with postivieIfAxis false.
				if (!(Input.GetAxis(RuntimeServices.op_Addition("Axis", i.ToString())) <= 0.5f))
				{
					controllSettings.inputTypeUsed = inputType.joystick;
					controllSettings.axisIDIf = RuntimeServices.op_Addition("Axis", i.ToString());
					controllSettings.postivieIfAxis = true;
				}
				if (!(Input.GetAxis(RuntimeServices.op_Addition("Axis", i.ToString())) >= -0.5f))
				{
					controllSettings.inputTypeUsed = inputType.joystick;
					controllSettings.axisIDIf = RuntimeServices.op_Addition("Axis", i.ToString());
					controllSettings.postivieIfAxis = false;
				}
			}
		}
		return controllSettings;
	}
}
