// Job 1: the boot, from LaunchStartOfGame.Start, as the host starts it.
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void FirstRunWritesDefaultsThenASavedLanguageGoesToTheSplashScreens()
	{
		// On this first run the fresh folder holds no Config.xml yet, so no language is saved; the
		// boot is expected to return 0, stop on the language picker and write default settings.
		Assert.Equal(0, Program.Main(new string[0]));
		Host.Output = null;
		Assert.Equal("Language", Application.loadedLevelName);
		string config = Path.Combine(saveLoadSettings.SaveFolder, "Config.xml");
		Assert.True(File.Exists(config));
		Assert.Contains("<SettingsData", File.ReadAllText(config));
		Assert.Equal("Save slot", Translator.GetText("#SaveSlot"));

		saveLoadSettings.currentSettingsData.language = "Eng";
		saveLoadSettings.Serialize();
		Host.Reset();
		Assert.Equal("SplashScreens", Boot());
		Assert.Equal("Eng", saveLoadSettings.currentSettingsData.language);
		AssertNoScriptErrors();
	}
}
