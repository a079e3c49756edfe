// Job 14: the tutorials. The menu tutorial (Training with the PC MainMenu; the mobile
// MobileMenuTutorialManager) saves its progress and loads the tutorial mission; in a tutorial
// level InGameTutorial shows its stages in order and each completes on OK.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Job14TutorialTests : GameTest
{
	// Wires every unset scene reference of a component (objects, text, child scripts, unset arrays
	// of them) to a child object of its own, as the scene holds them.
	static T Wire<T>(T component) where T : Component
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType;
			object value = f.GetValue(component);
			if (type.IsArray && typeof(Component).IsAssignableFrom(type.GetElementType()) && value == null)
			{
				Array items = Array.CreateInstance(type.GetElementType(), 10);
				for (int i = 0; i < 10; i++) items.SetValue(Part(component, f.Name + i, type.GetElementType()), i);
				f.SetValue(component, items);
			}
			else if ((type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && (value == null || !(bool)(UnityEngine.Object)value))
				f.SetValue(component, type == typeof(GameObject) ? ((Component)Part(component, f.Name, typeof(Transform))).gameObject : Part(component, f.Name, type));
		}
		return component;
	}

	static object Part(Component owner, string name, Type type)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = owner.transform;
		if (type == typeof(Transform)) return go.transform;
		return go.GetComponent(type) ?? go.AddComponent(type);
	}

	static T Wired<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = Wire(go.AddComponent<T>());
		go.SetActive(true);
		return component;
	}

	static T Action<T>(MainMenu menu, Action<T> set) where T : BaseAction
	{
		T action = Make<T>();
		typeof(T).GetField("menu").SetValue(action, menu);
		set(action);
		return action;
	}

	static string SlotFile() { return File.ReadAllText(SaveLoadData.SaveDataLocation); }

	static void NewGame()
	{
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
	}

	[Fact]
	public void MenuTutorialSavesProgressAndLoadsTheTrainingMission()
	{
		Boot();
		NewGame();
		Training training = Wired<Training>("Training");
		GameObject menuObject = new GameObject("Main Menu");
		menuObject.SetActive(false);
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.TrainingSettup = training;
		menu.MainMenuButtonsReset = new ClickedAction[0];
		menu.NameEnterBox = menu.NameInputField = Make<PilotNameInput>();
		menu.NameInputField.TextObject = menu.PilotNameTypedIn = Make<TextMesh>();
		Wire(menu);
		menuObject.SetActive(true);
		Frames(2);
		Assert.True(Training.TutorialActive);
		Assert.True(training.ClickAddPilot.gameObject.activeSelf);

		Action<FlightSchoolMenu>(menu, a => a.state = FlightSchoolMenu.MenuChoice.Add).OnAction();
		Frames(3);
		Assert.True(training.EnterPilotName.gameObject.activeSelf);
		menu.NameInputField.HoldString = "Trainee";
		Action<AddNewPilotMenu>(menu, a => a.state = AddNewPilotMenu.MenuChoice.Continue).OnAction();
		Frames(3);
		Action<AddNewPilotMenu>(menu, a => a.state = AddNewPilotMenu.MenuChoice.Done).OnAction();
		Assert.Contains("<TutorialProgress>1</TutorialProgress>", SlotFile());
		Frames(2);
		Assert.True(training.TrainingPilotClick.gameObject.activeSelf);

		Action<FlightSchoolMenu>(menu, a => a.state = FlightSchoolMenu.MenuChoice.Training).OnAction();
		Frames(3);
		Assert.True(training.TrainingPilotSellect.gameObject.activeSelf);
		Action<PilotsNamesButtons>(menu, a => a.ButtonPlayerID = 0).OnAction();
		Assert.True(ZenraviaScenes.TutorialEngaged);
		Assert.Equal(0, SaveLoadData.currentSaveData.TutorialsComplete);
		Assert.Equal("Loading", Application.loadedLevelName);
		Make<LoadingScript>().LoadingText = new GameObject("Text").AddComponent<TextMesh>();
		Frames(2);
		Assert.Equal("DogfightPrefabTest", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	// A stage prefab: its screen (hidden until shown) holds the stage's text.
	static BaseTutorialStage Stage(int number)
	{
		ButtonTutorialStage stage = Make<ButtonTutorialStage>("Stage" + number);
		stage.allowDisplayingScreen = true;
		stage.visibleTutorialRoot = new GameObject("Screen");
		stage.visibleTutorialRoot.transform.parent = stage.transform;
		stage.visibleTutorialRoot.SetActive(false);
		GetTutorialTextOnStart text = new GameObject("Text").AddComponent<GetTutorialTextOnStart>();
		text.transform.parent = stage.visibleTutorialRoot.transform;
		text.tutorialStage = stage;
		text.textID = "#TutStage" + number;
		return stage;
	}

	static TextMesh Shown(InGameTutorial tutorial)
	{
		TextMesh[] texts = tutorial.GetComponentsInChildren<TextMesh>();
		return texts.Length == 1 ? texts[0] : null;
	}

	static void PressOk()
	{
		Host.SetKey(KeyCode.Return, true);
		Frames(2);
		Host.SetKey(KeyCode.Return, false);
		Frames(2);
	}

	[Fact]
	public void TutorialLevelShowsItsStagesInOrderAndEachCompletesOnOk()
	{
		Boot();
		ZenraviaScenes.TutorialEngaged = true;
		GameManager manager = Job13PauseMenuTests.Level();
		TutorialTextManager textManager = Make<TutorialTextManager>();
		textManager.font = new Font();
		GameObject tutorialObject = new GameObject("Tutorial");
		tutorialObject.SetActive(false);
		InGameTutorial tutorial = tutorialObject.AddComponent<InGameTutorial>();
		tutorial.bombStrafeGameManager = manager;
		tutorial.textManager = textManager;
		tutorial.tutorialStages = new BaseTutorialStage[] { Stage(1), Stage(2), Stage(3) };
		tutorialObject.SetActive(true);

		for (int number = 1; number <= 3; number++)
		{
			Frames(2);
			Assert.Equal(GameState.TUTORIAL_PAUSE, manager.gameState);
			Assert.Equal(Translator.GetText("#TutStage" + number), Shown(tutorial).text);
			PressOk();
			Assert.Equal(Translator.GetText("#TutStage" + number), Shown(tutorial).text);
			Frames(70);
			PressOk();
		}
		Assert.Null(Shown(tutorial));
		Assert.Equal(GameState.GAME, manager.gameState);
		AssertNoScriptErrors();
	}
}
