// Test base: every test runs the game alone, with its files in a fresh folder (XDG_CONFIG_HOME),
// the engine stand-in reset, and the game's own statics (which outlive Host.Reset) as a fresh
// run has them: settings, language, bindings, device, save slot and save folder, the strafing
// primary target.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string DataHome;

	protected GameTest()
	{
		DataHome = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataHome);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataHome);
		Host.Reset();
		ResetGameStatics();
	}

	public void Dispose()
	{
		Host.Reset();
		ResetGameStatics();
		try { Directory.Delete(DataHome, true); } catch (IOException) { }
	}

	static void ResetGameStatics()
	{
		saveLoadSettings.currentSettingsData = new SettingsData();
		Translator.SetLanguageInOptions = false;
		Translator.LanguageState = CurrentLanguage.English;
		BindingTest.ButtonBits = BindingTest.BounceButtonBits = 0;
		BindingTest.settingnewKey = BindingTest.FrameAfter = BindingTest.iggnoreMouse = false;
		BindingTest.SettingKey = Vector2.zero;
		GlobalVars.ColorsAvaliable = 2;
		GlobalVars.steamOverlayVisible = false;
		ScoreCalcStrafing.PrimaryTarget = EnemyTypes.NA;
		MobileMenuManager.loadMenu = "Flight School";
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveSlot = 0;
		SetPrivate(typeof(SaveLoadData), "SaveFolder", string.Empty);
		SetPrivate(typeof(GlobalVars), "deviceBeenCalculated", false);
	}

	static void SetPrivate(Type type, string name, object value)
	{
		type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
	}

	protected static void Frames(int count, float seconds = 1f / 30f)
	{
		for (int i = 0; i < count; i++) Host.Frame(seconds);
	}

	// The boot scene: a GameObject holding LaunchStartOfGame, frames until it hands on.
	protected static string Boot()
	{
		new GameObject("Boot").AddComponent<LaunchStartOfGame>();
		for (int i = 0; i < 10 && Application.loadedLevelName == ""; i++) Host.Frame(1f / 30f);
		return Application.loadedLevelName;
	}

	protected static T Make<T>(string name = null) where T : Component
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	// The page a mobile menu shows: the last it changed to.
	protected static string Showing(MobileMenuManager manager)
	{
		return manager.menuHistory[manager.menuHistory.Count - 1];
	}

	protected string SaveFolder { get { return Application.persistentDataPath; } }

	protected static void AssertNoScriptErrors()
	{
		foreach (string line in Host.Log)
			Assert.False(line.StartsWith("Exception:"), line);
	}
}
