// Job 6: controls and key binding, from KeyBindButton.OnAction on the options' controls panel.
using UnityEngine;
using Xunit;
using Choice = OptionsMenuAction.MenuChoice;

public class Job06ControlsTests : MenuJobTest
{
	static float Held(KeyCode key, InputRequest request)
	{
		Host.SetKey(key, true);
		float strength = BindingTest.GetInput(request);
		Host.SetKey(key, false);
		return strength;
	}

	static KeyBindButton BindButton(Options menu, float binding, float slot)
	{
		GameObject item = new GameObject("Bind");
		item.AddComponent<MeshRenderer>();
		KeyBindButton button = item.AddComponent<KeyBindButton>();
		button.menu = menu;
		button.ButtonID = new Vector2(binding, slot);
		button.TextAttached = button.gameObject.AddComponent<GUITextExp>();
		return button;
	}

	[Fact]
	public void RebindUpThenApplyThenDefaults()
	{
		Boot();
		SavedGame(1);
		Application.LoadLevel("OptionsMenu");
		Options menu = OptionsScene();
		Frames(1);
		Click(menu, Choice.ControllsMenu);
		KeyBindButton up = BindButton(menu, 0f, 1f);

		// The Return that pressed the button is still held: it is not taken as the new key.
		Host.SetKey(KeyCode.Return, true);
		up.OnAction();
		Frames(3);
		Host.SetKey(KeyCode.Return, false);
		Frames(2);
		Assert.Equal(KeyCode.W, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].keyIfKey);
		Host.SetKey(KeyCode.I, true);
		Frames(1);
		Host.SetKey(KeyCode.I, false);
		Frames(1);
		Assert.Equal("Key I", up.TextAttached.TextString);
		Click(menu, Choice.AplyControls);

		saveLoadSettings.DeserializeFunc();
		Assert.Equal(KeyCode.I, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].keyIfKey);
		Assert.Equal(1f, Held(KeyCode.I, InputRequest.UP));
		Assert.Equal(0f, Held(KeyCode.W, InputRequest.UP));

		Click(menu, Choice.ControllsMenu);
		Click(menu, Choice.defaultControlls);
		Assert.Equal(1f, Held(KeyCode.W, InputRequest.UP));
		Assert.Equal(0f, Held(KeyCode.I, InputRequest.UP));
		AssertNoScriptErrors();
	}

	static string Edges()
	{
		BindingTest.UpdateButtonBits();
		return (BindingTest.ButtonDownGet(InputRequest.UP) ? "U" : "-") + (BindingTest.ButtonDownGet(InputRequest.DOWN) ? "D" : "-");
	}

	// Only the update on which an action went from free to held reports it; a press while the
	// overlay is up is reported once the overlay closes.
	[Fact]
	public void ButtonDownGetReportsOnlyTheRisingEdge()
	{
		Boot();
		Host.SetKey(KeyCode.W, true);
		Assert.Equal("U-", Edges());
		Assert.Equal("--", Edges());
		Host.SetKey(KeyCode.S, true);
		Assert.Equal("-D", Edges());
		Host.SetKey(KeyCode.W, false);
		Assert.Equal("--", Edges());
		GlobalVars.steamOverlayVisible = true;
		Host.SetKey(KeyCode.W, true);
		Assert.Equal("--", Edges());
		GlobalVars.steamOverlayVisible = false;
		Assert.Equal("U-", Edges());
	}

	// Android's default keys look sideways on keypad 4 and 6, apart from look up and down on 8 and 2.
	[Fact]
	public void AndroidDefaultsLookSidewaysOnKeypad4And6()
	{
		Application.platform = RuntimePlatform.Android;
		Boot();
		Assert.Equal(1f, Held(KeyCode.Keypad4, InputRequest.LLEFT));
		Assert.Equal(0f, Held(KeyCode.Keypad4, InputRequest.LUP));
		Assert.Equal(1f, Held(KeyCode.Keypad6, InputRequest.LRIGHT));
		Assert.Equal(0f, Held(KeyCode.Keypad2, InputRequest.LRIGHT));
		Assert.Equal(1f, Held(KeyCode.Keypad8, InputRequest.LUP));
		AssertNoScriptErrors();
	}

	// The secondary UP (the stick) rebound to a pad button: the button answers, the stick no more.
	[Fact]
	public void RebindReplacesTheOldInput()
	{
		Boot();
		Host.SetAxis("Axis2", -1f);
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.UP));
		BindButton(null, 1f, 1f).OnAction();
		BindingTest.UpdateInputs();
		Host.SetButton("Button4", true);
		BindingTest.UpdateInputs();
		Assert.False(BindingTest.settingnewKey);
		Assert.Equal(1f, BindingTest.GetInput(InputRequest.UP));
		Host.SetButton("Button4", false);
		Assert.Equal(0f, BindingTest.GetInput(InputRequest.UP));
		Assert.Equal(KeyCode.W, saveLoadSettings.currentSettingsData.newkeyBindingsPrime[0].keyIfKey);
	}
}
