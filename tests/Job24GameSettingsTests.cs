// Job 24: the tuning file settings.xml in the working folder, read and written by GameSettingsLoader.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs with DataHome as the working folder, because settings.xml is read and written there.
/// </summary>
public class Job24GameSettingsTests : GameTest, IDisposable
{
	/// <summary>
	/// Captured before the constructor changes the folder, so Dispose can go back to it.
	/// </summary>
	readonly string previousDirectory = Directory.GetCurrentDirectory();

	public Job24GameSettingsTests()
	{
		Directory.SetCurrentDirectory(DataHome);
	}

	/// <summary>
	/// Restores the folder, then copies each public field of a fresh GameSettingsHolder into the
	/// GameSettings static of the same name. Every holder field therefore needs a matching public
	/// static on GameSettings, or the reflection lookup fails.
	/// </summary>
	public new void Dispose()
	{
		Directory.SetCurrentDirectory(previousDirectory);
		// The tuning values are statics: put back their defaults (the holder's) for other tests.
		GameSettingsHolder defaults = new GameSettingsHolder();
		foreach (FieldInfo f in typeof(GameSettingsHolder).GetFields())
			typeof(GameSettings).GetField(f.Name).SetValue(null, f.GetValue(defaults));
		GameSettings.settingsLoaded = false;
		base.Dispose();
	}

	[Fact]
	public void FileValuesReadDefaultsForTheRestThenExportWritesBack()
	{
		// The file sets only two values.
		File.WriteAllText("settings.xml", "<GameSettingsHolder><strafeTrainEasyHealthInt>40</strafeTrainEasyHealthInt>" +
			"<strafeAccelerationFloat>7.5</strafeAccelerationFloat></GameSettingsHolder>");
		// The 99 set here must be replaced by the holder default of 3, so a value missing from the
		// file does not keep its earlier setting.
		GameSettings.strafeTentEasyHealthInt = 99;
		GameSettingsLoader loader = Make<GameSettingsLoader>();
		Frames(1);
		Assert.True(GameSettings.settingsLoaded);
		Assert.Equal(40, GameSettings.strafeTrainEasyHealthInt);
		Assert.Equal(7.5f, GameSettings.strafeAccelerationFloat);
		Assert.Equal(3, GameSettings.strafeTentEasyHealthInt);

		// Setting exportSettings writes the current statics and clears the flag within one frame.
		// The file then holds the changed 12, the loaded 40 and the default 3.
		GameSettings.strafeTruckHardHealthInt = 12;
		loader.exportSettings = true;
		Frames(1);
		Assert.False(loader.exportSettings);
		string written = File.ReadAllText("settings.xml");
		Assert.Contains("<strafeTruckHardHealthInt>12</strafeTruckHardHealthInt>", written);
		Assert.Contains("<strafeTrainEasyHealthInt>40</strafeTrainEasyHealthInt>", written);
		Assert.Contains("<strafeTentEasyHealthInt>3</strafeTentEasyHealthInt>", written);
		AssertNoScriptErrors();
	}

	[Fact]
	public void WithNoFileNothingIsLoadedOrWritten()
	{
		// With no file, the loaded flag is cleared and the values are kept, so 40 stays. The
		// export request creates no file.
		GameSettings.settingsLoaded = true;
		GameSettings.strafeTrainEasyHealthInt = 40;
		GameSettingsLoader loader = Make<GameSettingsLoader>();
		Frames(1);
		loader.exportSettings = true;
		Frames(1);
		Assert.False(GameSettings.settingsLoaded);
		Assert.Equal(40, GameSettings.strafeTrainEasyHealthInt);
		Assert.False(File.Exists("settings.xml"));
		AssertNoScriptErrors();
	}
}
