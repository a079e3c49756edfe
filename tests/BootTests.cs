// Job 1: the boot, from LaunchStartOfGame.Start.
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void FirstRunWritesDefaultsThenASavedLanguageGoesToTheSplashScreens()
	{
		Assert.Equal("Language", Boot());
		string config = Path.Combine(saveLoadSettings.SaveFolder, "Config.xml");
		Assert.True(File.Exists(config));
		Assert.Contains("<SettingsData", File.ReadAllText(config));
		Assert.NotEqual("", Translator.GetText("#SaveSlot"));

		saveLoadSettings.currentSettingsData.language = "Eng";
		saveLoadSettings.Serialize();
		Host.Reset();
		Assert.Equal("SplashScreens", Boot());
		Assert.Equal("Eng", saveLoadSettings.currentSettingsData.language);
		AssertNoScriptErrors();
	}
}
