// Job 5: the options, PC (Options + OptionsMenuAction, volume bars) and mobile (OptionsMenuHandle).
using System.IO;
using UnityEngine;
using Xunit;
using Choice = OptionsMenuAction.MenuChoice;

public class Job05OptionsTests : MenuJobTest
{
	/// <summary>
	/// The slot is read from disk, so the assertions see what was written and not the account in
	/// memory.
	/// </summary>
	static SaveAccount Slot(string path) { return SaveLoadData.DeserializeFunc(path, typeof(SaveAccount)); }

	static SettingsData SavedSettings()
	{
		saveLoadSettings.DeserializeFunc();
		return saveLoadSettings.currentSettingsData;
	}

	[Fact]
	public void PcOptionsSaveGameplaySoundAndVideoThenClearAll()
	{
		Boot();
		// Slot 2 must already be saved, because the difficulty and targets from the gameplay page
		// are checked in that slot's file.
		string slot = SavedGame(2);
		Application.LoadLevel("OptionsMenu");
		Options menu = OptionsScene();
		Frames(1);

		Click(menu, Choice.Gameplay);
		Click(menu, Choice.DifficultyRight);
		Click(menu, Choice.TargetsOnOff);
		// One step left from colour 0 lands on 2, the colour saved below.
		Click(menu, Choice.PlaneColLeft);
		Click(menu, Choice.Back);
		Assert.Equal("Hard", menu.DifficultyMesh.text);

		Click(menu, Choice.Sound);
		// The master volume drops from 1 to 0.75, on the same 0..1 scale as the saved value.
		menu.MasterVol.volumeController.IncrenentSliderValue(-0.25);
		menu.MusicVol.volumeController.IncrenentSliderValue(-2.0); // past the end: held at zero
		Click(menu, Choice.Back);

		Click(menu, Choice.Video);
		Click(menu, Choice.ShadowsToggle);
		// ResolutionRight followed by ApplyVideo is expected to give 1024x768 and to store a
		// Resolution key in PlayerPrefs.
		Click(menu, Choice.ResolutionRight);
		Click(menu, Choice.ApplyVideo);
		Click(menu, Choice.Back);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		SettingsData saved = SavedSettings();
		Assert.Equal(2, saved.planeColour);
		Assert.Equal(0.75f, saved.volumeMaster, 3);
		Assert.Equal(0f, saved.volumeMusic);
		Assert.False(saved.shadows);
		Assert.Equal(new Vector2(1024, 768), saved.resolution);
		Assert.Equal(2, Slot(slot).Difficulty);
		Assert.False(Slot(slot).Targets);
		Assert.True(PlayerPrefs.HasKey("Resolution"));

		// ClearSave on a new options scene is expected to wipe PlayerPrefs and restart at
		// SplashScreens.
		Click(OptionsScene(), Choice.ClearSave);
		Assert.False(PlayerPrefs.HasKey("Resolution"));
		Assert.Equal("SplashScreens", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	// A volume bar with only step buttons, no slider: opening the sound page leaves it be, and a
	// step down from full saves 0.9 on the 0-1 scale the other bars use.
	[Fact]
	public void PcVolumeBarWithoutSliderStepsDownAndSaves()
	{
		Boot();
		Application.LoadLevel("OptionsMenu");
		Options menu = OptionsScene();
		// MasterVol is replaced by a bar with no slider, so only the step button can change it.
		menu.MasterVol = Make<VolumeBarController>("Bar0");
		Frames(1);

		Click(menu, Choice.Sound);
		VolumeBarButton left = Make<VolumeBarButton>();
		left.VolumeBarCont = menu.MasterVol;
		left.LeftRight = true;
		left.OnAction();
		// The first Back leaves the sound page and the second leaves the options for MainMenu.
		Click(menu, Choice.Back);
		Click(menu, Choice.Back);

		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0.9f, SavedSettings().volumeMaster, 3);
		AssertNoScriptErrors();
	}

	[Fact]
	public void MobileOptionsPageSavesOnLeaving()
	{
		Application.platform = RuntimePlatform.Android;
		Screen.dpi = 0f;
		Boot();
		string slot = SavedGame(0);
		// The manager opens on the Options page, so moving to Main counts as leaving it, and that
		// should save the settings.
		MobileMenuManager.loadMenu = "Options";
		MobileMenuManager manager = Make<MobileMenuManager>();
		OptionsMenuHandle page = Make<OptionsMenuHandle>();
		page.menuName = "Options";
		page.difficultySelection = Make<MultiButtonSelectManager>();
		page.musicToggleAction = Make<ToggleButtonAction>();
		page.sfxToggleAction = Make<ToggleButtonAction>();
		page.targetsToggleAction = Make<ToggleButtonAction>();
		MobileMenuHandle main = Make<MobileMenuHandle>();
		main.menuName = "Main";
		manager.menuHandlers.AddRange(new MobileMenuHandle[] { page, main });
		SetVolumeSliderAction volume = Make<SetVolumeSliderAction>();
		volume.slider = Slider();
		volume.slider.onValueChange.Add(volume);
		Frames(40);

		MultiButonSelectAction hard = Make<MultiButonSelectAction>();
		hard.selectManager = page.difficultySelection;
		// Index 2 is the third choice, Hard, which the slot stores as 2.
		hard.thisIndex = 2;
		hard.OnAction();
		// One toggle turns the music off, which is saved as volume 0; SFX is left at 1.
		page.musicToggleAction.OnAction();
		// The master slider moves up by 0.1 to the 0.6 saved below, so it stood at 0.5 before.
		volume.slider.IncrenentSliderValue(0.1);
		ChangeMobileMenuAction leave = Make<ChangeMobileMenuAction>();
		leave.menuName = "Main";
		leave.OnAction();
		Frames(40);

		SettingsData saved = SavedSettings();
		Assert.Equal(0f, saved.volumeMusic);
		Assert.Equal(1f, saved.volumeSFX);
		Assert.Equal(0.6f, saved.volumeMaster, 3);
		Assert.Equal(2, Slot(slot).Difficulty);
		AssertNoScriptErrors();
	}

	static string Cycle(Options menu, Choice button, int clicks)
	{
		// The starting colour and the colour after each click form a comma list, for example 0,2,0
		// for two clicks when there are two colours.
		string seen = saveLoadSettings.currentSettingsData.planeColour.ToString();
		for (int i = 0; i < clicks; i++)
		{
			Click(menu, button);
			seen += "," + saveLoadSettings.currentSettingsData.planeColour;
		}
		return seen;
	}

	// The build tier sets how many plane colours there are; the options cycle only through
	// those, both ways, and a colour from outside them is put back to the first.
	[Theory]
	[InlineData(LaunchStartOfGame.buildType.steamBuild, "0,2,0", "0,2,0")]
	[InlineData(LaunchStartOfGame.buildType.backerT2, "0,2,3,0", "0,3,2,0")]
	[InlineData(LaunchStartOfGame.buildType.backerT3, "0,2,3,1,0", "0,1,3,2,0")]
	public void PlaneColoursAreLimitedToTheTiersColours(LaunchStartOfGame.buildType tier, string left, string right)
	{
		// Only the tier is set on the boot object, and one frame lets it run before
		// ColorsAvaliable is read.
		new GameObject("Boot").AddComponent<LaunchStartOfGame>().buildTypeSellected = tier;
		Frames(1);
		Options menu = OptionsScene();
		int colours = GlobalVars.ColorsAvaliable;
		// One click per colour makes a full loop, so each list ends back at 0, and right runs
		// through the same colours as left in reverse.
		Assert.Equal(left, Cycle(menu, Choice.PlaneColLeft, colours));
		Assert.Equal(right, Cycle(menu, Choice.PlaneColRight, colours));
		saveLoadSettings.currentSettingsData.planeColour = 1;
		GlobalVars.RestrictColorOptions();
		// Colour 1 is in the cycle only when there are four colours (T3), so it is kept there; the
		// other tiers put it back to 0.
		Assert.Equal(colours == 4 ? 1 : 0, saveLoadSettings.currentSettingsData.planeColour);
	}
}
