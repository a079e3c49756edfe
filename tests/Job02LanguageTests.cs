// Job 2: the language choice, PC (LangSellect) and mobile (MobileChooseLanguageAction).
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 2, 3, 5, 6: the game's own statics outlive Host.Reset, so these tests start and end with
// the settings, language, bindings, device and save folder as a fresh run has them.
public abstract class MenuJobTest : GameTest, IDisposable
{
	protected MenuJobTest() { ResetGameStatics(); }

	void IDisposable.Dispose() { ResetGameStatics(); Dispose(); }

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

	// The options scene: its panels, labels, ticks and the three volume bars with their sliders.
	protected static Options OptionsScene()
	{
		Options menu = new GameObject("Options").AddComponent<Options>();
		menu.OptionsMain = Part("Main"); menu.OptionsSound = Part("Sound"); menu.OptionsGameplay = Part("Gameplay");
		menu.OptionsVideo = Part("Video"); menu.OptionsCont = Part("Controls"); menu.YesNoScreen = Part("YesNo");
		menu.InvertTick = Part("Invert"); menu.OGSTTick = Part("OGST"); menu.voiceActingTick = Part("Voices");
		menu.DifficultyMesh = Make<TextMesh>(); menu.PlaneColorText = Make<TextMesh>(); menu.mobileControllsIf = Make<TextMesh>();
		menu.ResolutionMesh = Make<TextMesh>(); menu.AAMesh = Make<TextMesh>(); menu.VSMesh = Make<TextMesh>();
		menu.MasterVol = VolumeBar(0); menu.MusicVol = VolumeBar(1); menu.SFXVol = VolumeBar(2);
		return menu;
	}

	static Transform Part(string name) { return new GameObject(name).transform; }

	static VolumeBarController VolumeBar(int id)
	{
		VolumeBarController bar = Make<VolumeBarController>("Bar" + id);
		bar.VolumeBarID = id;
		bar.volumeController = Slider();
		VolumeControllerAction action = bar.gameObject.AddComponent<VolumeControllerAction>();
		action.slider = bar.volumeController;
		action.volumeController = bar;
		bar.volumeController.onValueChange.Add(action);
		return bar;
	}

	protected static SliderActionCaller Slider()
	{
		SliderActionCaller slider = Make<SliderActionCaller>();
		slider.sliderLeftpoint = Part("Left");
		slider.sliderRightpoint = Part("Right");
		slider.sliderRightpoint.localPosition = new Vector3(1f, 0f, 0f);
		return slider;
	}

	// The click the engine hands on to an options button.
	protected static void Click(Options menu, OptionsMenuAction.MenuChoice choice)
	{
		OptionsMenuAction button = Make<OptionsMenuAction>(choice.ToString());
		button.menu = menu;
		button.state = choice;
		button.OnAction();
		UnityEngine.Object.Destroy(button.gameObject);
		Frames(1);
	}

	// A game already saved in the slot, as the save menu leaves it.
	protected static string SavedGame(int slot)
	{
		SaveLoadData.currentSaveSlot = slot;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
		return SaveLoadData.SaveDataLocation;
	}

	protected static string Config() { return File.ReadAllText(Path.Combine(saveLoadSettings.SaveFolder, "Config.xml")); }
}

public class Job02LanguageTests : MenuJobTest
{

	[Fact]
	public void FrenchThenEnglishFromOptionsSavesAndTranslates()
	{
		Assert.Equal("Language", Boot());
		LangSellect french = Make<LangSellect>("French");
		french.state = LangSellect.MenuChoice.French;
		french.OnAction();
		Frames(1);
		Assert.Equal("SplashScreens", Application.loadedLevelName);
		Assert.Contains("<language>Fra</language>", Config());
		Assert.Equal("Difficile", Translator.GetText("#Diff3"));

		// From the options page: the language button, then English, back to the options.
		Click(OptionsScene(), OptionsMenuAction.MenuChoice.LangBtn);
		Assert.Equal("Language", Application.loadedLevelName);
		LangSellect english = Make<LangSellect>("English");
		english.state = LangSellect.MenuChoice.English;
		english.OnAction();
		Frames(1);
		Assert.Equal("OptionsMenu", Application.loadedLevelName);
		Assert.Contains("<language>Eng</language>", Config());
		Assert.Equal("Hard", Translator.GetText("#Diff3"));
		AssertNoScriptErrors();
	}

	[Fact]
	public void MobilePageSetsTheLanguageWithoutLoadingALevel()
	{
		Application.platform = RuntimePlatform.Android;
		Screen.dpi = 0f;
		Assert.Equal("Mobile Menu", Boot());
		string level = Application.loadedLevelName;
		MobileChooseLanguageAction action = Make<MobileChooseLanguageAction>();
		action.language = CurrentLanguage.French;
		action.OnAction();
		Frames(1);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Contains("<language>Fra</language>", Config());
		Assert.Equal("Facile", Translator.GetText("#Diff1"));
		AssertNoScriptErrors();
	}

	// A saved code the game does not know reads as English and sends the player to the picker.
	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "Language", "Flight School")]
	[InlineData(RuntimePlatform.Android, "Mobile Menu", "Language")]
	public void UnknownSavedLanguageFallsBackToEnglishAndThePicker(RuntimePlatform platform, string level, string page)
	{
		Application.platform = platform;
		Screen.dpi = 0f; // a phone, when mobile
		Boot();
		Translator.LanguageState = CurrentLanguage.French;
		saveLoadSettings.currentSettingsData.language = "Xyz";
		saveLoadSettings.Serialize();
		Host.Reset();
		Application.platform = platform;
		Screen.dpi = 0f;
		Assert.Equal(level, Boot());
		Assert.Equal(page, MobileMenuManager.loadMenu);
		Assert.Equal(CurrentLanguage.English, Translator.LanguageState);
		Assert.Equal("Hard", Translator.GetText("#Diff3"));
	}
}
